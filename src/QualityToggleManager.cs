/*
 * Flips the global quality flag and applies it to the loaded scene. In the main menu, tutorial and
 * table scenes it switches camera image effects; the tutorial and table also get shadows and piece
 * style, and the table swaps its backdrop objects. It also clears QualityMonitor's low-fps count
 * and saves preferences. In any other scene only the flag changes and is saved.
 */
using UnityEngine;

public class QualityToggleManager : MonoBehaviour
{
	public static QualityToggleManager instance;

	void Awake()
	{
		instance = this;
	}

	public void ToggleQuality(bool suppressSound)
	{
		// Restarting the count stops the monitor from firing on samples gathered under the old
		// setting.
		QualityMonitor.instance.ResetCount();

        if (!suppressSound)
            PASystemManager.instance.PlaySound("optionSwitch");

		// Everything below reads the flipped value, so callers wanting a specific result set the
		// opposite value first.
		Globals.instance.qualityHigh = !Globals.instance.qualityHigh;
		
		if (Globals.instance.currentScene == "2 Main Menu")
		{
			// Objects are looked up by exact name; if one is absent, Find returns null and the
			// GetComponent call throws.
			GameObject camMainMenu = GameObject.Find("CAMERA Main Menu");
			camMainMenu.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = Globals.instance.qualityHigh;
			camMainMenu.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = Globals.instance.qualityHigh;
			camMainMenu.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>().enabled = Globals.instance.qualityHigh;
			camMainMenu.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientObscurance>().enabled = Globals.instance.qualityHigh;
		}
		else if (Globals.instance.currentScene == "3 Tutorial")
		{
			GameObject camTutorial = GameObject.Find("CAMERA Tutorial");
			camTutorial.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = Globals.instance.qualityHigh;
			camTutorial.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = Globals.instance.qualityHigh;

			LightShadows _ls = LightShadows.None;
			if (Globals.instance.qualityHigh)
				_ls = LightShadows.Soft;

			// The chained assignment gives the key and fill lights the same mode: soft shadows
			// when high, none when low.
			GameObject.Find("LIGHT DIR Key").GetComponent<Light>().shadows = GameObject.Find("LIGHT DIR Fill").GetComponent<Light>().shadows = _ls;

			PieceStyleManager.instance.UpdateTypeValue(false);
			PieceStyleManager.instance.CyclePieceType(true);
		}
		else if (Globals.instance.currentScene == "5 Table")
		{
			// Exactly one of the low-detail background and the set dressing is active at a time.
			TableManager.instance.lofiBG.SetActive(!Globals.instance.qualityHigh);
			TableManager.instance.setDressing.SetActive(Globals.instance.qualityHigh);

			GameObject camTable = GameObject.Find("CAMERA Table");
			camTable.GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientObscurance>().enabled = Globals.instance.qualityHigh;
			camTable.GetComponent<UnityStandardAssets.ImageEffects.DepthOfField>().enabled = Globals.instance.qualityHigh;
			camTable.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = Globals.instance.qualityHigh;
			camTable.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = Globals.instance.qualityHigh;

			LightShadows _ls = LightShadows.None;
			if (Globals.instance.qualityHigh)
				_ls = LightShadows.Soft;

			GameObject.Find("LIGHT DIR Key").GetComponent<Light>().shadows = _ls;

			PieceStyleManager.instance.UpdateTypeValue(false);
			PieceStyleManager.instance.CyclePieceType(true);
		}

		FileIOManager.instance.SavePrefs();
	}
}
