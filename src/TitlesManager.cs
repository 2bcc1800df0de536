/*
 * Flips the piece-label flag and saves it, then shows or hides the titles camera in the table or
 * tutorial scene; other scenes only store the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitlesManager : MonoBehaviour
{
	public static TitlesManager instance;

	void Awake()
	{
		instance = this;
	}

	public void ToggleTitles()
	{
        PASystemManager.instance.PlaySound("optionSwitch");

        Globals.instance.titlesOn = !Globals.instance.titlesOn;
		FileIOManager.instance.SavePrefs();

        if (Globals.instance.currentScene == "5 Table")
		{
			TableManager.instance.cameraTableTitles.enabled = Globals.instance.titlesOn;
        }
        else if (Globals.instance.currentScene == "3 Tutorial")
        {
            TutorialManager.instance.titlesCamera.enabled = Globals.instance.titlesOn;
        }
    }
}
