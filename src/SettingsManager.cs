/*
 * Slides the settings panel in and out. While the panel is anywhere off its hidden position, it
 * rewrites every label from Globals each frame, so the panel shows current values. Escape toggles
 * the panel, and option buttons are disabled in scenes where they cannot apply. The reset methods
 * restore default flags through the other managers' toggle methods and then save preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SettingsManager : MonoBehaviour
{
	public static SettingsManager instance;

	public Button buttonBackdrop;
	public Button buttonSettings;
	public Image imgBackdropSettings;
	public Image imgBackdropPieceStyle;
	public RectTransform rectTransform;
	public RectTransform rectTransformBackdrop;

	public bool settingsOut;

	float travelTime = 0.4f;

	/// <summary>
	/// Panel y positions for hidden and shown; Update treats any y other than hiddenDestination as
	/// out, including mid-slide.
	/// </summary>
	int hiddenDestination = -526;
	int outDestination = 360;

	public TextMeshProUGUI decalSounds;
	public TextMeshProUGUI decalMusic;
	public TextMeshProUGUI displayTrack;
	public TextMeshProUGUI displayArtist;
	public TextMeshProUGUI displayLanguage;
	public TextMeshProUGUI decalQuality;
	public TextMeshProUGUI decalSwapColours;
	public TextMeshProUGUI displayPieceStyle;
	public TextMeshProUGUI decalPieceLabels;
	public TextMeshProUGUI displayStatusLine;

	public Button buttonSwapColours;
	public Button buttonPieceTypeNext;
	public Button buttonPieceTypeLast;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		// Exact comparison: settingsOut stays true while the panel moves in either direction, so
		// labels keep updating until it is fully hidden.
		if (rectTransform.anchoredPosition.y != hiddenDestination)
			settingsOut = true;
		else
			settingsOut = false;

		if (settingsOut)
		{
			string _str = Globals.instance.textDisabled;
			if (Globals.instance.soundsOn) { _str = Globals.instance.textEnabled; }
			decalSounds.text = _str;

			_str = Globals.instance.textDisabled;
			if (Globals.instance.musicOn) { _str = Globals.instance.textEnabled; }
			decalMusic.text = _str;

			// Defaults used for song 0 and for any value the switch does not list.
			displayTrack.text = "Goldberg Variations, I.";
			displayArtist.text = "J.S. Bach (Kimiko Ishizaka)";

			switch (Globals.instance.song)
			{
				case 1:
					displayTrack.text = "Berceuse";
					displayArtist.text = "Chopin (Olga Gurevich)";
					break;
				case 2:
					displayTrack.text = "Ouvertüre zu Coriolan";
					displayArtist.text = "Beethoven (NBC Symphony)";
					break;
				case 3:
					displayTrack.text = "The Passion, I.";
					displayArtist.text = "Haydn (London Mozart Players)";
					break;
				case 4:
					displayTrack.text = "Eine kleine Nachtmusik, II.";
					displayArtist.text = "Mozart (Wiener Philharmoniker)";
					break;
				case 5:
					displayTrack.text = "L'inverno, I.";
					displayArtist.text = "Vivaldi (WSU Chamber Players)";
					break;
				case 6:
					displayTrack.text = "Solemne Rex Glóriæ";
					displayArtist.text = "Alex Velderen";
					break;
				case 7:
					displayTrack.text = "Piano Concerto, II.";
					displayArtist.text = "Grieg (Skidmore Orchestra)";
					break;
			}

			// This clip overrides whatever track Globals.instance.song names.
			if (BoomboxManager.instance.audioSource.clip.name == "davisanddroztheme")
			{
                displayTrack.text = "THE D+D SHOW THEME";
                displayArtist.text = "The Briverel & Lorveto Show";
            }

			displayLanguage.text = Globals.instance.textCurrentLanguage;

			_str = Globals.instance.textStandard;
			if (Globals.instance.qualityHigh) { _str = Globals.instance.textDemanding; }
			decalQuality.text = _str;

			_str = Globals.instance.textGold;
			bool _swapInteractable = true;
			if (Globals.instance.swapColours) { _str = Globals.instance.textBlood; }
			// Two-player table games lock colour swapping and show the not-available text.
			if (Globals.instance.currentScene == "5 Table" && !Globals.instance.singlePlayer)
			{
				_swapInteractable = false;
				_str = Globals.instance.textNotAvail;
			}
			decalSwapColours.text = _str;
			buttonSwapColours.interactable = _swapInteractable;

			bool _pieceTypeInteractable = true;
			// Backdrop alpha rises from 0.164 to 0.4 when the piece style control is locked in the
			// tutorial.
			Color _backdropColour = new Color(0f, 0f, 0f, 0.164f);
			// pieceType 0 and any unlisted value show Rex.
			_str = "Rex";
			switch (Globals.instance.pieceType)
			{
				case 1:
					_str = "Pachisi";
					break;
				case 2:
					_str = "Staunton";
					break;
			}
			if (Globals.instance.currentScene == "3 Tutorial")
			{
				_pieceTypeInteractable = false;
				_backdropColour = new Color(0f, 0f, 0f, 0.4f);
				_str = Globals.instance.textNotAvail;
			}
			displayPieceStyle.text = _str;
			buttonPieceTypeNext.interactable = _pieceTypeInteractable;
			buttonPieceTypeLast.interactable = _pieceTypeInteractable;
			imgBackdropPieceStyle.color = _backdropColour;

			_str = Globals.instance.textDisabled;
			if (Globals.instance.titlesOn) { _str = Globals.instance.textEnabled; }
			decalPieceLabels.text = _str;
			
			_str = string.Empty;
			if (Globals.instance.currentScene == "5 Table")
			{
				// The default flavour covers difficulty values outside 0 to 6.
				string _diffFlavour = Globals.instance.textDunceFlavour;
				switch (Globals.instance.difficulty)
				{
					case 0:
						_diffFlavour = Globals.instance.textNoviceFlavour;
						break;
					case 1:
						_diffFlavour = Globals.instance.textApprenticeFlavour;
						break;
					case 2:
						_diffFlavour = Globals.instance.textJockeyFlavour;
						break;
					case 3:
						_diffFlavour = Globals.instance.textExpertFlavour;
						break;
					case 4:
						_diffFlavour = Globals.instance.textMasterFlavour;
						break;
					case 5:
						_diffFlavour = Globals.instance.textGrandmasterFlavour;
						break;
					case 6:
						_diffFlavour = Globals.instance.textChampionFlavour;
						break;
				}
				// Two-player games replace the difficulty flavour entirely.
				_diffFlavour = Globals.instance.singlePlayer ? _diffFlavour : Globals.instance.textTwoPlayerFlavour;
				
				string _modeText = Globals.instance.battleMode ? Globals.instance.textBattleMode : Globals.instance.textDuelMode;
				
				string _statusLine = _modeText + Globals.instance.textVersus + _diffFlavour;
				// Carriage returns from the joined texts become spaces; other characters pass
				// unchanged.
				_str = _statusLine.Replace('\r', ' ');
			}
			displayStatusLine.text = _str;
		}

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape closes the panel if it is out or moving, otherwise opens it.
			bool _on = true;
			if (settingsOut)
				_on = false;
			ToggleSettings(_on);
		}
	}

	public void ToggleSettings(bool on)
	{
		// Defaults describe closing; the branch below swaps in the opening values.
		float toAlpha = 0f;
		float toPosY = hiddenDestination;
		LeanTweenType inOrOut = LeanTweenType.easeInBack;
		LeanTweenType alphaTween = LeanTweenType.easeInQuad;

		if (on)
		{
			toAlpha = 0.8f;
			toPosY = outDestination;
			inOrOut = LeanTweenType.easeOutBack;
			alphaTween = LeanTweenType.easeOutQuad;
            PASystemManager.instance.PlaySound("settingsShow");
        }
		else
        {
			PASystemManager.instance.PlaySound("settingsHide");
        }

		// The backdrop button and image only catch clicks while the panel is open.
		buttonBackdrop.interactable = on;
		imgBackdropSettings.raycastTarget = on;

		// Cancelling first lets a toggle during a slide take over from the running tweens instead
		// of competing with them.
		LeanTween.cancel(gameObject);
		LeanTween.cancel(rectTransformBackdrop);

		// The backdrop fade takes half the travel time, 0.2 s, while the panel slide takes 0.4 s;
		// the Back eases overshoot slightly past the target.
		LeanTween.alpha(rectTransformBackdrop, toAlpha, travelTime / 2f).setEase(alphaTween);
		LeanTween.move(rectTransform, new Vector3(0f, toPosY, 0f), travelTime).setEase(inOrOut);
	}

	/// <summary>
	/// Each flag is set to the opposite of its default and then toggled, since the toggle methods
	/// flip state; this yields sounds on, music on, high quality, labels on.
	/// </summary>
	public void ResetSettingsToDefault()
	{
		PASystemManager.instance.PlaySound("optionSwitch");

		//SOUNDS
		Globals.instance.soundsOn = false;
		PASystemManager.instance.ToggleSounds();

		//MUSIC
		Globals.instance.musicOn = false;
		BoomboxManager.instance.ToggleMusic(true);

		//QUALITY
		Globals.instance.qualityHigh = false;
		// The true argument suppresses ToggleQuality's own switch sound, since one was already
		// played above.
		QualityToggleManager.instance.ToggleQuality(true);
		QualityMonitor.instance.ResetCount();

		//TITLES
		Globals.instance.titlesOn = false;
		TitlesManager.instance.ToggleTitles();

		//SONG
		Globals.instance.song = 5;
		// ToggleSong(true) advances 5 to 6. It also plays the switch sound, restarts music only in
		// the table or new-game scenes, and saves.
		SongManager.instance.ToggleSong(true);

		//PIECE TYPE
		Globals.instance.pieceType = 2;
		PieceStyleManager.instance.CyclePieceType(true);

		FileIOManager.instance.SavePrefs();
	}

	public void ResetMessages()
	{
		PASystemManager.instance.PlaySound("optionSwitch");

		// Clears both seen flags and persists them, so code that checks these flags treats the
		// messages as not yet seen.
		Globals.instance.battleMessageSeen = false;
		Globals.instance.duelMessageSeen = false;

		FileIOManager.instance.SavePrefs();
	}
}
