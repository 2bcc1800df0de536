/*
 * Steps the chosen song index forward or back through 0 to 7 with wraparound. In the new-game and
 * table scenes it starts the matching gameplay clip, and in every scene it saves preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class SongManager : MonoBehaviour
{
	public static SongManager instance;

	void Awake()
	{
		instance = this;
	}

	public void ToggleSong(bool next)
	{
        PASystemManager.instance.PlaySound("optionSwitch");

        if (next)
		{
			Globals.instance.song++;
			// Wrap checks are exact: from 7, next gives 8 then 0; from 0, previous gives -1 then
			// 7.
			if (Globals.instance.song == 8)
            {
				Globals.instance.song = 0;
            }
		}
		else
		{
			Globals.instance.song--;
			if (Globals.instance.song == -1)
			{
				Globals.instance.song = 7;
			}
		}

		if (Globals.instance.currentScene == "5 Table" || Globals.instance.currentScene == "4 New Game Menu")
		{
			// Index n maps to clip "Gameplay" plus n; any index outside 1 to 7 plays Gameplay0.
			string _clip = "Gameplay0";
			switch (Globals.instance.song)
			{
				case 1:
					_clip = "Gameplay1";
					break;
				case 2:
					_clip = "Gameplay2";
					break;
				case 3:
					_clip = "Gameplay3";
					break;
				case 4:
					_clip = "Gameplay4";
					break;
				case 5:
					_clip = "Gameplay5";
					break;
				case 6:
					_clip = "Gameplay6";
					break;
				case 7:
					_clip = "Gameplay7";
					break;
			}
			BoomboxManager.instance.PlaySong(_clip);
		}
		FileIOManager.instance.SavePrefs();
	}
}
