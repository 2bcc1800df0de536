/*
 * Shows a one-time explanation panel for battle or duel mode and removes it once seen. Any key
 * press records the seen flag, saves prefs and animates the panel away.
 */
using UnityEngine;

public class ModeExplainManager : MonoBehaviour
{
	public RectTransform backdrop;
	private bool enFuego;

	void Start ()
	{
		if ((Globals.instance.battleMode && Globals.instance.battleMessageSeen) || (!Globals.instance.battleMode && Globals.instance.duelMessageSeen)) {
			SelfImmolate();
		}
	}

	void Update ()
	{
		if (Input.anyKey && !enFuego) {
			// Set at once so that held or repeated keys during the 0.3-second close tween don't
			// run this block again.
			enFuego = true;
			if (Globals.instance.battleMode) {
				Globals.instance.battleMessageSeen = true;
			}
			else {
				Globals.instance.duelMessageSeen = true;		
			}
			FileIOManager.instance.SavePrefs();
			LeanTween.alpha(backdrop, 0f, 0.2f). setEase(LeanTweenType.easeInQuad);
			PASystemManager.instance.PlaySound("settingsHide");
			LeanTween.scale(GetComponent<RectTransform>(), new Vector3(0f,0f,1f), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(SelfImmolate);
		}
	}

	private void SelfImmolate ()
	{
		Destroy(backdrop.gameObject);
		Destroy(gameObject);
	}
}
