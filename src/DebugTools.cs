/*
 * Provides developer shortcuts and a text overlay. Holding Alt with L cycles the language. On the
 * new game menu, Alt with a digit from 1 to 8 sets campaign progress. Alt with F, D or T draws the
 * frame rate, the application data folder or the last AI move time. On the table, pressing D twice
 * with Shift held plays a song. Update handles the keys and keeps the smoothed frame time that
 * OnGUI reads to draw the overlay.
 */
using UnityEngine;

public class DebugTools : MonoBehaviour
{
	public static DebugTools instance;
	/// <summary>
	/// Counts Shift+D presses on the table and goes back to zero each time it reaches two.
	/// </summary>
	public int dcount = 0;
	
	float frameTime = 0;
	float fps;

	/// <summary>
	/// Seconds taken by the most recent AI move; the value -1 means no move yet, and OnGUI prints a
	/// message for that case instead of a number.
	/// </summary>
	[HideInInspector] public float lastMoveDuration = -1f;

	void Awake () {
        instance = this;
    }

	void Update () {
		
		// Moves the smoothed frame time a tenth of the way toward this frame's delta; e.g. 0.020 s
		// smoothed and a 0.030 s frame give 0.021 s, so fps is about 47.6.
		frameTime += ((Time.deltaTime - frameTime) * 0.1f);
		fps = 1 / frameTime;
		
		// The Alt branch wins over Shift when both are held, and L is checked before the digits,
		// so Alt+L on the new game menu only changes language.
		if(Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) {
			if(Input.GetKeyDown(KeyCode.L)) {
				TranslationManager.instance.LanguageToggle(true);
			}
			else if(Globals.instance.currentScene=="4 New Game Menu") {
				// -100 marks that no digit was pressed; Alpha1 to Alpha8 map to 0 through 70 in
				// steps of ten.
				int campaignSkip = -100;
				if(Input.GetKeyDown(KeyCode.Alpha1)) {campaignSkip = 0;}
				else if(Input.GetKeyDown(KeyCode.Alpha2)) {campaignSkip = 10;}
				else if(Input.GetKeyDown(KeyCode.Alpha3)) {campaignSkip = 20;}
				else if(Input.GetKeyDown(KeyCode.Alpha4)) {campaignSkip = 30;}
				else if(Input.GetKeyDown(KeyCode.Alpha5)) {campaignSkip = 40;}
				else if(Input.GetKeyDown(KeyCode.Alpha6)) {campaignSkip = 50;}
				else if(Input.GetKeyDown(KeyCode.Alpha7)) {campaignSkip = 60;}
				else if(Input.GetKeyDown(KeyCode.Alpha8)) {campaignSkip = 70;}
				if(campaignSkip!=-100) {
					// Battle and duel keep separate progress values, so only the one for the
					// current mode is overwritten.
					if(Globals.instance.battleMode) {
						Globals.instance.progressBattle = campaignSkip;
					}
					else {
						Globals.instance.progressDuel = campaignSkip;
					}
				}
			}
		}
		else if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
			if(Input.GetKeyDown(KeyCode.D) && Globals.instance.currentScene=="5 Table") {
				dcount++;
				if(dcount==2) {
					dcount=0;
					BoomboxManager.instance.PlaySong("DavisDroz");
				}
			}
		}
	}
	
	void OnGUI () {
		if(Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) {
			int sWidth = Screen.width;
			int sHeight = Screen.height;

			GUIStyle style = new GUIStyle();
			style.alignment = TextAnchor.UpperCenter;
			// Integer division: a 1080 pixel tall screen gives 2160 / 50 = 43.
			style.fontSize = sHeight * 2 / 50;
			style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			
			Rect rect = new Rect(12, 6, sWidth, sHeight * 2 / 50);
			string text = null;
			
			if(Input.GetKey(KeyCode.F)) {
				float msec = frameTime * 1000.0f;
				// Placeholder {1} takes fps and {0} takes the milliseconds; the "0." format rounds
				// each to a whole number.
				text = string.Format("{1:0.} fps (Frame Duration: {0:0.} ms)", msec, fps);
			}
			else if(Input.GetKey(KeyCode.D)) {
				text = string.Format("Multisession Data Location: " + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));
			}
			else if(Input.GetKey(KeyCode.T)) {
				if(lastMoveDuration==-1) {
					text = "Most Recent AI Move Duration: No moves have been made yet!";
				}
				else {
					text = string.Format("Most Recent AI Move Duration: "+lastMoveDuration+" sec.");
				}
			}
			
			if(text!=null) {
				GUI.Label(rect, text, style);
			}
		}
	}
	
}
