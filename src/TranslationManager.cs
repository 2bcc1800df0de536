/*
 * Loads the UI strings for the chosen language from a text asset into Globals and copies them onto
 * the labels of the current scene and the settings pane. LanguageToggle moves the language one
 * step around a fixed ring of ten. It then calls SetGlobalTexts, UpdateSceneTexts and
 * UpdateSettingsTexts in that order, because the last two only copy from the Globals fields the
 * first one fills. Finally it saves preferences. SetGlobalTexts reads the asset in a fixed line
 * order, with ReadNextLine advancing the shared lineNumber cursor.
 */
using TMPro;
using UnityEngine;

public class TranslationManager : MonoBehaviour {
	   
	/// <summary>
	/// Singleton set in Awake; DebugTools reaches LanguageToggle through it, so it is null until
	/// this component has awoken.
	/// </summary>
	public static TranslationManager instance;
	
	//translateable labels in the Settings Pane
	public TextMeshProUGUI labelSounds;
	public TextMeshProUGUI labelMusic;
	public TextMeshProUGUI labelSong;
	public TextMeshProUGUI labelLanguage;
	public TextMeshProUGUI labelQuality;
	public TextMeshProUGUI labelSwitchColours;
	public TextMeshProUGUI labelPieceStyle;
	public TextMeshProUGUI labelPieceLabels;
	public TextMeshProUGUI labelSettings;
	
	//translateable labels for module decals
	public TextMeshProUGUI decalDefaults;
	public TextMeshProUGUI decalQuit;
	public TextMeshProUGUI decalDismiss;
	public TextMeshProUGUI decalMessages;
	
	//the entire language text files
	public TextAsset languageEnglish;
	/// <summary>
	/// Every language asset is read with the same fixed sequence in SetGlobalTexts, so each one
	/// needs the same line layout as the English asset above.
	/// </summary>
	public TextAsset languageFrench;
	public TextAsset languageGerman;
	public TextAsset languageItalian;
	public TextAsset languageUrdu;
	public TextAsset languageSpanish;
	public TextAsset languagePortuguese;
	public TextAsset languageRussian;
	public TextAsset languagePolish;
	public TextAsset languageDutch;
	
	//track the line number in the currently loaded language text file
	private int lineNumber;

    void Awake() {
		instance = this; 
    }
	
	/// <summary>
	/// With next true the ring runs english, spanish, french, portuguese, german, russian, italian,
	/// polish, urdu, dutch and back to english; with false it runs the same ring backward, e.g.
	/// english goes to dutch.
	/// </summary>
	public void LanguageToggle(bool next) {
		PASystemManager.instance.PlaySound("optionSwitch");
		string newLanguage = null;
		if(next) {
			switch(Globals.instance.language) {
				case "english":newLanguage="spanish";break;
				case "spanish":newLanguage="french";break;
				case "french":newLanguage="portuguese";break;
				case "portuguese":newLanguage="german";break;
				case "german":newLanguage="russian";break;
				case "russian":newLanguage="italian";break;
				case "italian":newLanguage="polish";break;
				case "polish":newLanguage="urdu";break;
				case "urdu":newLanguage="dutch";break;
				case "dutch":newLanguage="english";break;
			}
		}
		else {
			switch(Globals.instance.language) {
				case "english":newLanguage="dutch";break;
				case "dutch":newLanguage="urdu";break;
				case "urdu":newLanguage="polish";break;
				case "polish":newLanguage="italian";break;
				case "italian":newLanguage="russian";break;
				case "russian":newLanguage="german";break;
				case "german":newLanguage="portuguese";break;
				case "portuguese":newLanguage="french";break;
				case "french":newLanguage="spanish";break;
				case "spanish":newLanguage="english";break;
			}
		}
		Globals.instance.language = newLanguage;
		// Order matters: the strings are reloaded into Globals before the two update calls copy
		// them onto labels, and preferences are saved only after the language field changes.
		SetGlobalTexts();
		UpdateSceneTexts();
		UpdateSettingsTexts();
		FileIOManager.instance.SavePrefs();
	}
	
	/// <summary>
	/// Fills about a hundred Globals text fields from the asset for the current language. Each
	/// ReadNextLine call consumes exactly one line, so the file's line order must match the order
	/// of the calls below. In all, 105 lines are read, and an asset with fewer lines throws
	/// IndexOutOfRangeException partway through. In that case the fields assigned before the throw
	/// have already been replaced.
	/// </summary>
	public void SetGlobalTexts() {
		
		// English is the starting value, so any language name not matched below also loads the
		// English asset.
		TextAsset languageAsset = languageEnglish;
		switch(Globals.instance.language) {
			case "english":languageAsset = languageEnglish;break;
			case "french":languageAsset = languageFrench;break;
			case "german":languageAsset = languageGerman;break;
			case "italian":languageAsset = languageItalian;break;
			case "urdu":languageAsset = languageUrdu;break;
			case "spanish":languageAsset = languageSpanish;break;
			case "portuguese":languageAsset = languagePortuguese;break;
			case "russian":languageAsset = languageRussian;break;
			case "polish":languageAsset = languagePolish;break;
			case "dutch":languageAsset = languageDutch;break;
		}
		
		// Splits on '\n' only; each resulting element is one entry.
		string[] languageLines = languageAsset.text.Split('\n');
		
		// Resets the cursor so every reload starts at the first line; without it a second call
		// would keep indexing past where the previous call stopped.
		lineNumber = 0;
		
		Globals.instance.textLoading =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorial =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textNewGame =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGameJoltSignIn =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGameJoltSignOut =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textShowCredits =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textHideCredits =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textQuitRex =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGameJoltRequired =			ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textBackToMenu =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialContinue =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialEnd =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialOrbit =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine0 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine1 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine2 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine3 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine4 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine5 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine6 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine7 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine8 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine9 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine10 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine11 =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTutorialLine12 =			ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textBattleMode =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDuelMode =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textVersus =					ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textDunceDepth =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textNoviceDepth =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textApprenticeDepth =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textJockeyDepth =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textExpertDepth =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textMasterDepth =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGrandmasterDepth =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textChampionDepth =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTwoPlayerDepth =			ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textDunceFlavour =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textNoviceFlavour =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textApprenticeFlavour =		ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textJockeyFlavour =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textExpertFlavour =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textMasterFlavour =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGrandmasterFlavour =		ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textChampionFlavour =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTwoPlayerFlavour =			ReadNextLine(languageLines[lineNumber]);
		
		// The result is discarded: this entry is skipped so the entries after it still land on the
		// right fields.
		ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textModeExplainBattle =		ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textModeExplainDuel =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDismissModeExplain =		ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textConcede =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDeclareDraw =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textResetCamera =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textUndo =						ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textThinkingAdvisor =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textThinkingOpponent =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textAreYouSure =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textYes =						ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textNo =						ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textOfferDraw =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textExplainDraw =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textAcceptDraw =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textAccept =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDecline =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDraw =						ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textYouLose =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textYouWin =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textRedWins =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGoldWins =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textOK =						ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDisabled =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textEnabled =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textStandard =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textDemanding =				ReadNextLine(languageLines[lineNumber]);
		
		// Two more entries are skipped here to keep the remaining lines aligned with their fields.
		ReadNextLine(languageLines[lineNumber]);
		ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textNotAvail =					ReadNextLine(languageLines[lineNumber]);
		
		Globals.instance.textSettingsSounds =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsMusic =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsQuality =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsLanguage =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsLabels =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsSong =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsPieces =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsSwitch =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsReset =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsDismiss =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettingsMessages =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textLeaderboards =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textTrophies =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textSettings =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textShowOpponents =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textShowEngineIndex =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textGold =						ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textBlood =					ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textPlayerColour =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textChooseBlood =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textChooseGold =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textAutoQualityToggle =		ReadNextLine(languageLines[lineNumber]);
		ReadNextLine(languageLines[lineNumber]);
		ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textCurrentLanguage =			ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textShowBattle =				ReadNextLine(languageLines[lineNumber]);
		Globals.instance.textShowDuel =					ReadNextLine(languageLines[lineNumber]);
	}
	
	/// <summary>
	/// Drops the first six characters of the line and turns each '$' into a line break, so one file
	/// line can hold multi-line text; e.g. "ABCDEFHi$there" becomes "Hi", a newline, "there". A
	/// line shorter than six characters makes Substring throw. The line is passed in by the caller,
	/// and only the increment ties this method to the cursor.
	/// </summary>
	private string ReadNextLine(string line) {
		string properText = line.Substring(6).Replace('$', '\n');
		lineNumber++;
		return properText;
	}

	/// <summary>
	/// Only the main menu, tutorial and table scenes have labels handled here; any other scene name
	/// leaves everything unchanged.
	/// </summary>
	public void UpdateSceneTexts() {
		switch(Globals.instance.currentScene) {
			case "2 Main Menu":
				// The third button always gets the sign-in text here, whatever its earlier label
				// was.
				MainMenuManager.instance.textBTNWatchTutorial.text = Globals.instance.textTutorial;
				MainMenuManager.instance.textBTNNewGame.text = Globals.instance.textNewGame;
				MainMenuManager.instance.textBTNGameJolt.text = Globals.instance.textGameJoltSignIn;
				MainMenuManager.instance.textBTNCredits.text = Globals.instance.textShowCredits;
				MainMenuManager.instance.textBTNQuit.text = Globals.instance.textQuitRex;

				// Button rects are resized per language because translated labels differ in
				// length. The height stays 60 and only widths change; e.g. the new game button is
				// 410 wide in English and 730 in French. A language not listed keeps its current
				// sizes.
				RectTransform textBoundariesT = MainMenuManager.instance.textBTNWatchTutorial.gameObject.GetComponent<RectTransform>();
				RectTransform textBoundariesN = MainMenuManager.instance.textBTNNewGame.gameObject.GetComponent<RectTransform>();
				RectTransform textBoundariesG = MainMenuManager.instance.textBTNGameJolt.gameObject.GetComponent<RectTransform>();
				RectTransform textBoundariesC = MainMenuManager.instance.textBTNCredits.gameObject.GetComponent<RectTransform>();
				RectTransform textBoundariesQ = MainMenuManager.instance.textBTNQuit.gameObject.GetComponent<RectTransform>();
				
				switch(Globals.instance.language) {
					case "english":
						textBoundariesT.sizeDelta = new Vector2(390,60);
						textBoundariesN.sizeDelta = new Vector2(410,60);
						textBoundariesG.sizeDelta = new Vector2(556,60);
						textBoundariesC.sizeDelta = new Vector2(340,60);
						textBoundariesQ.sizeDelta = new Vector2(210,60);
						break;
					case "spanish":
						textBoundariesT.sizeDelta = new Vector2(320,60);
						textBoundariesN.sizeDelta = new Vector2(600,60);
						textBoundariesG.sizeDelta = new Vector2(710,60);
						textBoundariesC.sizeDelta = new Vector2(472,60);
						textBoundariesQ.sizeDelta = new Vector2(320,60);
						break;
					case "french":
						textBoundariesT.sizeDelta = new Vector2(340,60);
						textBoundariesN.sizeDelta = new Vector2(730,60);
						textBoundariesG.sizeDelta = new Vector2(740,60);
						textBoundariesC.sizeDelta = new Vector2(480,60);
						textBoundariesQ.sizeDelta = new Vector2(310,60);
						break;
					case "portuguese":
						textBoundariesT.sizeDelta = new Vector2(330,60);
						textBoundariesN.sizeDelta = new Vector2(510,60);
						textBoundariesG.sizeDelta = new Vector2(680,60);
						textBoundariesC.sizeDelta = new Vector2(480,60);
						textBoundariesQ.sizeDelta = new Vector2(300,60);
						break;
					case "german":
						textBoundariesT.sizeDelta = new Vector2(440,60);
						textBoundariesN.sizeDelta = new Vector2(520,60);
						textBoundariesG.sizeDelta = new Vector2(630,60);
						textBoundariesC.sizeDelta = new Vector2(500,60);
						textBoundariesQ.sizeDelta = new Vector2(330,60);
						break;
					case "russian":
						textBoundariesT.sizeDelta = new Vector2(580,60);
						textBoundariesN.sizeDelta = new Vector2(500,60);
						textBoundariesG.sizeDelta = new Vector2(500,60);
						textBoundariesC.sizeDelta = new Vector2(460,60);
						textBoundariesQ.sizeDelta = new Vector2(340,60);
						break;
					case "italian":
						textBoundariesT.sizeDelta = new Vector2(420,60);
						textBoundariesN.sizeDelta = new Vector2(520,60);
						textBoundariesG.sizeDelta = new Vector2(480,60);
						textBoundariesC.sizeDelta = new Vector2(440,60);
						textBoundariesQ.sizeDelta = new Vector2(320,60);
						break;
					case "polish":
						textBoundariesT.sizeDelta = new Vector2(420,60);
						textBoundariesN.sizeDelta = new Vector2(560,60);
						textBoundariesG.sizeDelta = new Vector2(680,60);
						textBoundariesC.sizeDelta = new Vector2(380,60);
						textBoundariesQ.sizeDelta = new Vector2(360,60);
						break;
					case "urdu":
						textBoundariesT.sizeDelta = new Vector2(380,60);
						textBoundariesN.sizeDelta = new Vector2(640,60);
						textBoundariesG.sizeDelta = new Vector2(770,60);
						textBoundariesC.sizeDelta = new Vector2(490,60);
						textBoundariesQ.sizeDelta = new Vector2(340,60);
						break;
					case "dutch":
						textBoundariesT.sizeDelta = new Vector2(490,60);
						textBoundariesN.sizeDelta = new Vector2(560,60);
						textBoundariesG.sizeDelta = new Vector2(630,60);
						textBoundariesC.sizeDelta = new Vector2(410,60);
						textBoundariesQ.sizeDelta = new Vector2(340,60);
						break;
				}
				break;
			case "3 Tutorial":
				TutorialManager.instance.labelMainMenu.text = Globals.instance.textBackToMenu;
				TutorialManager.instance.textOrbit.text = Globals.instance.textTutorialOrbit;
				TutorialManager.instance.textContinue.text = Globals.instance.textTutorialContinue;
				// At step 12 the continue button shows the end text instead of the usual continue
				// text.
				if(TutorialManager.instance.tutorialStep==12) {
					TutorialManager.instance.textContinue.text = Globals.instance.textTutorialEnd;
				}
				string line1 = Globals.instance.textTutorialLine0;
				string line2 = Globals.instance.textTutorialLine1;
				switch(TutorialManager.instance.tutorialStep) {
					case 1:line2=Globals.instance.textTutorialLine1;break;
					case 2:line1=Globals.instance.textTutorialLine2;break;
					case 3:line2=Globals.instance.textTutorialLine3;break;
					case 4:line1=Globals.instance.textTutorialLine4;break;
					case 5:line2=Globals.instance.textTutorialLine5;break;
					case 6:line1=Globals.instance.textTutorialLine6;break;
					case 7:line2=Globals.instance.textTutorialLine7;break;
					case 8:line1=Globals.instance.textTutorialLine8;break;
					case 9:line2=Globals.instance.textTutorialLine9;break;
					case 10:line1=Globals.instance.textTutorialLine10;break;
					case 11:line2=Globals.instance.textTutorialLine11;break;
					case 12:line1=Globals.instance.textTutorialLine12;break;
				}
				TutorialManager.instance.textFirstMarquee.text = line1;
				TutorialManager.instance.textSecondMarquee.text = line2;
				break;
			case "5 Table":
				
				// Duel explanation by default, battle explanation when battleMode is set; both
				// explanation labels are skipped while txtModeExplain is null.
				string explainText = Globals.instance.textModeExplainDuel;
                if(TableManager.instance.txtModeExplain!=null) {
					if(Globals.instance.battleMode) {
						explainText = Globals.instance.textModeExplainBattle;
					}
					TableManager.instance.txtModeExplain.text = explainText;
					TableManager.instance.txtModeExplainDismiss.text = Globals.instance.textDismissModeExplain;
                }
				
				// Two-player games show declare draw; single player shows concede. A single-player
				// game where drawDeclined is set shows accept draw instead, since that check comes
				// last and overrides the others.
				explainText = Globals.instance.textDeclareDraw;
				if(Globals.instance.singlePlayer) {
					explainText = Globals.instance.textConcede;
				}
				if((Globals.instance.singlePlayer) && (TheRexmaster2000.instance.drawDeclined)) {
					explainText = Globals.instance.textAcceptDraw;
				}
				
				TableManager.instance.labelNewGameMenu.text = explainText;
				TableManager.instance.labelResetCamera.text = Globals.instance.textResetCamera;
				TableManager.instance.labelUndo.text = Globals.instance.textUndo;
				
				// Labels for the are-you-sure confirmation and its yes and no buttons.
				TableManager.instance.txtConcede.text = Globals.instance.textAreYouSure;
				TableManager.instance.txtConcedeYes.text = Globals.instance.textYes;
				TableManager.instance.txtConcedeNo.text = Globals.instance.textNo;
				
				// Labels for the draw offer prompt and its explanation, accept and decline
				// buttons.
				TableManager.instance.txtDrawOffer.text = Globals.instance.textOfferDraw;
				TableManager.instance.txtDrawExplain.text = Globals.instance.textExplainDraw;
				TableManager.instance.txtDrawAccept.text = Globals.instance.textAccept;
				TableManager.instance.txtDrawDecline.text = Globals.instance.textDecline;
				
				// Advisor text while goldTurn is set, opponent text otherwise.
				explainText = Globals.instance.textThinkingAdvisor;
				if(!TheRexmaster2000.instance.goldTurn) {
					explainText = Globals.instance.textThinkingOpponent;
				}
				TableManager.instance.txtThinking.text = explainText;
				
				// Game over labels are refreshed only while the modal is active. An endingType
				// other than the four listed keeps the draw text.
				if(TheRexmaster2000.instance.modalGameOver.activeInHierarchy) {
					explainText = Globals.instance.textDraw;
					switch(TheRexmaster2000.instance.endingType) {
						case "you lose":explainText=Globals.instance.textYouLose;break;
						case "you win":explainText=Globals.instance.textYouWin;break;
						case "red wins":explainText=Globals.instance.textRedWins;break;
						case "gold wins":explainText=Globals.instance.textGoldWins;break;
					}
					TableManager.instance.txtGameOver.text = explainText;
					TableManager.instance.txtGameOverOK.text = Globals.instance.textOK;
					// Called after the new text is set, so the colour is applied to the updated
					// marquee.
					PieceStyleManager.instance.SetGameOverMarqueeColour();
				}
				break;
		}
	}

	/// <summary>
	/// Fills the settings pane labels, the module decals and the quality monitor's toggle message.
	/// None of these depend on the scene. It only reads Globals, so SetGlobalTexts must have run
	/// for the current language first.
	/// </summary>
	public void UpdateSettingsTexts() {
		QualityMonitor.instance.txtToggleMessage.text = Globals.instance.textAutoQualityToggle;
		labelSounds.text = Globals.instance.textSettingsSounds;
		labelMusic.text = Globals.instance.textSettingsMusic;
		labelSong.text = Globals.instance.textSettingsSong;
		labelLanguage.text = Globals.instance.textSettingsLanguage;
		labelQuality.text = Globals.instance.textSettingsQuality;
		labelSwitchColours.text = Globals.instance.textSettingsSwitch;
		labelPieceStyle.text = Globals.instance.textSettingsPieces;
		labelPieceLabels.text = Globals.instance.textSettingsLabels;
		decalDefaults.text = Globals.instance.textSettingsReset;
		// The quit decal reuses the main menu quit string rather than a settings-specific one.
		decalQuit.text = Globals.instance.textQuitRex;
		decalDismiss.text = Globals.instance.textSettingsDismiss;
		decalMessages.text = Globals.instance.textSettingsMessages;
		labelSettings.text = Globals.instance.textSettings;
	}
}
