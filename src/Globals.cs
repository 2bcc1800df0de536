/*
 * Holds the game's shared settings and localized interface strings as public fields on one
 * persistent object, reached by any script through the static instance. Awake publishes that
 * instance and keeps its object alive across scene loads, so values set in one scene are still
 * there in the next. Other scripts read and change these fields directly: the sound pool checks
 * soundsOn before playing anything and ToggleSounds flips it, while score submission picks a
 * leaderboard from battleMode and difficulty. QuitGame plays a drum through the sound pool, then
 * after a 0.6 second delay writes a system report and exits.
 */
using UnityEngine;

//============================================================
// File:		Globals.cs
// Game:		Labyrinth of the Old Ones
// Release:     V1.2.3 [build 123] - 2021-07-20
//============================================================
// This script declares all global variables, including
// those localized for each language. Data stored in these
// variables can be read by any other C# file in the game.
//============================================================

public class Globals : MonoBehaviour {    // Create singleton

    /// <summary>
    /// Set only in Awake, so it stays null for any script that reads it before this object has
    /// awoken.
    /// </summary>
    public static Globals instance;       // Declare variables

    public bool qualityHigh = true;
    public bool musicOn = true;
    /// <summary>
    /// PlaySound returns without playing anything while this is false, and ToggleSounds flips it,
    /// stops every pooled voice and saves preferences.
    /// </summary>
    public bool soundsOn = true;
    public bool titlesOn = true;

    public int song = 6;

    public float camX = 60;

    public float camY;
    public float camZoom;

    public bool toggleView;

    public string language = "?";

    /// <summary>
    /// SubmitScore uses this to choose between the battle set of leaderboards and the duel set.
    /// </summary>
    public bool battleMode = true;
    public bool singlePlayer = true;
    public bool battleMessageSeen;
    public bool duelMessageSeen;

    public int progressBattle;
    public int progressDuel;

    /// <summary>
    /// SubmitScore maps 0 to 6 to one board per level within the chosen mode, so 3 in battle mode
    /// selects the Jockey board; any other value leaves the mode's two-player board in place.
    /// </summary>
    public int difficulty;

    public int pieceType;

    public bool swapColours;

    public string currentScene = "0 Vanity Cards";

    public string textLoading;

    public string textTutorial;
    public string textNewGame;
    public string textGameJoltSignIn;
    public string textGameJoltSignOut;
    public string textShowCredits;
    public string textHideCredits;
    public string textQuitRex;
    public string textGameJoltRequired;
    public string textBackToMenu;
    public string textTutorialContinue;
    public string textTutorialEnd;
    public string textTutorialOrbit;
    public string textTutorialLine0;
    public string textTutorialLine1;
    public string textTutorialLine2;
    public string textTutorialLine3;
    public string textTutorialLine4;
    public string textTutorialLine5;
    public string textTutorialLine6;
    public string textTutorialLine7;
    public string textTutorialLine8;
    public string textTutorialLine9;
    public string textTutorialLine10;
    public string textTutorialLine11;
    public string textTutorialLine12;
    public string textBattleMode;
    public string textDuelMode;
    public string textVersus;
    public string textDunceDepth;
    public string textNoviceDepth;
    public string textApprenticeDepth;
    public string textJockeyDepth;
    public string textExpertDepth;
    public string textMasterDepth;
    public string textGrandmasterDepth;
    public string textChampionDepth;
    public string textTwoPlayerDepth;
    public string textDunceFlavour;
    public string textNoviceFlavour;
    public string textApprenticeFlavour;
    public string textJockeyFlavour;
    public string textExpertFlavour;
    public string textMasterFlavour;
    public string textGrandmasterFlavour;
    public string textChampionFlavour;
    public string textTwoPlayerFlavour;
    public string textModeExplainBattle;
    public string textModeExplainDuel;
    public string textDismissModeExplain;
    public string textConcede;
    public string textDeclareDraw;
    public string textResetCamera;
    public string textUndo;
    public string textThinkingAdvisor;
    public string textThinkingOpponent;
    public string textAreYouSure;
    public string textYes;
    public string textNo;
    public string textOfferDraw;
    public string textExplainDraw;
    public string textAcceptDraw;
    public string textAccept;
    public string textDecline;
    public string textDraw;
    public string textYouLose;
    public string textYouWin;
    public string textRedWins;
    public string textGoldWins;
    public string textOK;
    public string textDisabled;
    public string textEnabled;
    public string textStandard;
    public string textDemanding;
    public string textNotAvail;
    public string textSettingsSounds;
    public string textSettingsMusic;
    public string textSettingsQuality;
    public string textSettingsLanguage;
    public string textSettingsLabels;
    public string textSettingsSong;
    public string textSettingsPieces;
    public string textSettingsSwitch;
    public string textSettingsReset;
    public string textSettingsDismiss;
    public string textSettingsMessages;
    public string textLeaderboards;
    public string textTrophies;
    public string textSettings;
    public string textShowOpponents;
    public string textShowEngineIndex;
    public string textGold;
    public string textBlood;
    public string textPlayerColour;
    public string textChooseGold;
    public string textChooseBlood;
    public string textAutoQualityToggle;
    public string textCurrentLanguage;
    public string textShowBattle;
    public string textShowDuel;

    //========================================================
    // At first load                                          
    //========================================================
    void Awake() {

        // Each Awake overwrites this reference, so if a second Globals object ever awakes, later
        // calls reach that one instead.
        instance = this;                      // Allow global reference to this script
        // Keeping this object across scene loads is what lets settings chosen on the menu still
        // hold in the game scene.
        DontDestroyOnLoad(this.gameObject);   // Don't destroy script across level loads

    }       // End Awake

    //========================================================
    // Quit game command called from every scene              
    //========================================================
    public void QuitGame() {
        // This goes through the shared pool, so with sounds switched off nothing is heard, but the
        // quit is still delayed.
        PASystemManager.instance.PlaySound("backDrum");
        // The 0.6 second delay gives the drum time to play before QuitToOS ends the application.
        LeanTween.delayedCall(0.6f, QuitToOS);         // Wait for back drum to finish
    }

    //========================================================
    // Write system report and return to OS (called 0.6       
    // seconds after backdrum starts)                         
    //========================================================
    void QuitToOS() {
        // The report is written before Application.Quit, since nothing in this method runs after
        // the application closes.
        FileIOManager.instance.WriteSystemReport(true);
        Application.Quit();
    }       // End QuitToOS

}       // End Globals
