/*
 * Drives the opponent-selection screen. On load it records the scene name in the shared Globals
 * singleton, resets the cursor, refreshes translated texts and fades in. After that, Update
 * rebuilds the whole screen from Globals every frame. It picks depth or flavour captions by
 * toggleView, mode art and captions by battleMode, and the unlocked opponents and bezel metals
 * from the current mode's progress counter. The public handlers, wired to UI buttons, only change
 * Globals, play a sound, save prefs or change scene. Redrawing is left to the next Update, which
 * reads the new values. The component keeps no state of its own beyond its Inspector references.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NewGameMenuManager : MonoBehaviour
{
    // this script is attached to the main menu object in the new game menu scene
    // it updates text labels, switches faux-buttons on or off, and handles button press events

    // subject to change, ordered by button order in UI
    // page labels
    public TextMeshProUGUI txtMode;
    /// <summary>
    /// Gets the translated versus caption from Globals on every frame, like every other caption on
    /// this screen.
    /// </summary>
    public TextMeshProUGUI txtVersus;
    // menu options    
    public TextMeshProUGUI txtDunce;
    /// <summary>
    /// Each opponent caption gets a depth or a flavour string in Update. The eight opponent
    /// captions, but not the two-player one, also get a metal colour gradient chosen from the
    /// progress counter.
    /// </summary>
    public TextMeshProUGUI txtNovice;
    public TextMeshProUGUI txtApprentice;
    public TextMeshProUGUI txtJockey;
    public TextMeshProUGUI txtExpert;
    public TextMeshProUGUI txtMaster;
    public TextMeshProUGUI txtGrandmaster;
    public TextMeshProUGUI txtChampion;
    public TextMeshProUGUI txtTwoPlayer;
    // label borders    
    public TextMeshProUGUI txtStrokeDunce;
    /// <summary>
    /// Each stroke copy gets the same text as its matching caption every frame so the border
    /// follows the words. Update never assigns the strokes a gradient, so their colour stays as set
    /// in the Inspector.
    /// </summary>
    public TextMeshProUGUI txtStrokeNovice;
    public TextMeshProUGUI txtStrokeApprentice;
    public TextMeshProUGUI txtStrokeJockey;
    public TextMeshProUGUI txtStrokeExpert;
    public TextMeshProUGUI txtStrokeMaster;
    public TextMeshProUGUI txtStrokeGrandmaster;
    public TextMeshProUGUI txtStrokeChampion;
    public TextMeshProUGUI txtStrokeTwoPlayer;
    // small button labels
    public TextMeshProUGUI labelMainMenu;
    /// <summary>
    /// The view toggle caption alternates between the show-opponents and engine-index strings. The
    /// mode toggle caption names the mode a press would switch to, not the current one.
    /// </summary>
    public TextMeshProUGUI labelToggleView;
    public TextMeshProUGUI labelToggleMode;
    // button icon artwork
    public Sprite spriteOpponents;
    /// <summary>
    /// Replaces spriteOpponents on the view toggle button while flavour captions are displayed.
    /// </summary>
    public Sprite spriteIndex;
    public Sprite spriteBattle;
    public Sprite spriteDuel;
    /// <summary>
    /// Header icons for the mode currently active, unlike spriteBattle and spriteDuel, which show
    /// the mode the toggle would switch to.
    /// </summary>
    public Sprite spriteIconBattle;
    public Sprite spriteIconDuel;
    /// <summary>
    /// Each opponent from Novice to Champion has a lit sprite and an Off sprite, and Update picks
    /// the lit one once progress reaches that opponent's unlock step. Dunce has no such pair, and
    /// its icon is never swapped here.
    /// </summary>
    public Sprite spriteEnemyNovice;
    public Sprite spriteEnemyNoviceOff;
    public Sprite spriteEnemyApprentice;
    public Sprite spriteEnemyApprenticeOff;
    public Sprite spriteEnemyJockey;
    public Sprite spriteEnemyJockeyOff;
    public Sprite spriteEnemyExpert;
    public Sprite spriteEnemyExpertOff;
    public Sprite spriteEnemyMaster;
    public Sprite spriteEnemyMasterOff;
    public Sprite spriteEnemyGrandmaster;
    public Sprite spriteEnemyGrandmasterOff;
    public Sprite spriteEnemyChampion;
    public Sprite spriteEnemyChampionOff;
    /// <summary>
    /// Bezel metals as Update uses them: steel for opponents not reached yet, bronze or silver for
    /// the opponent currently in progress, gold for those already passed.
    /// </summary>
    public Sprite spriteEnemyBezelSteel;
    public Sprite spriteEnemyBezelBronze;
    public Sprite spriteEnemyBezelSilver;
    public Sprite spriteEnemyBezelGold;

    // subject to change, ordered by object order in UI
    // faux-button artwork
    public Image imgButtonToggleView;
    /// <summary>
    /// Each faux-button and its shadow are always given the same sprite, so the shadow keeps
    /// matching the face.
    /// </summary>
    public Image imgShadowToggleView;
    public Image imgButtonToggleMode;
    public Image imgShadowToggleMode;
    // header icon artwork
    public Image imgIconLeft;
    /// <summary>
    /// All four header images, left, right and both shadows, receive one shared mode icon through a
    /// chained assignment.
    /// </summary>
    public Image imgIconRight;
    public Image imgIconShadowLeft;
    public Image imgIconShadowRight;
    // enemy icon artwork
    public Image imgNovice;
    /// <summary>
    /// Only these seven icons change with unlock state. Dunce has a bezel below but no icon
    /// reference here.
    /// </summary>
    public Image imgApprentice;
    public Image imgJockey;
    public Image imgExpert;
    public Image imgMaster;
    public Image imgGrandmaster;
    public Image imgChampion;
    // enemy icon bezel
    public Image imgDunceBezel;
    /// <summary>
    /// Eight bezels, Dunce through Champion, recoloured by the second progress switch in Update.
    /// </summary>
    public Image imgNoviceBezel;
    public Image imgApprenticeBezel;
    public Image imgJockeyBezel;
    public Image imgExpertBezel;
    public Image imgMasterBezel;
    public Image imgGrandmasterBezel;
    public Image imgChampionBezel;
    // buttons disabled for two player
    public Button buttonNovice;
    /// <summary>
    /// No Dunce or two-player button appears in this list, so Update never disables either one.
    /// These seven become interactable one by one, in this order, as progress rises by tens.
    /// </summary>
    public Button buttonApprentice;
    public Button buttonJockey;
    public Button buttonExpert;
    public Button buttonMaster;
    public Button buttonGrandmaster;
    public Button buttonChampion;

    // subject to change, ordered by asset order in Resources/materials
    public TMP_ColorGradient rampSteel;
    /// <summary>
    /// Caption gradients used alongside the bezel sprites. For any opponent, the caption gets the
    /// same metal as its bezel.
    /// </summary>
    public TMP_ColorGradient rampBronze;
    public TMP_ColorGradient rampSilver;
    public TMP_ColorGradient rampGold;
    
    /// <summary>
    /// Awake runs before this component's Start and its first Update, so the scene name is already
    /// stored in Globals when those run.
    /// </summary>
    private void Awake(){
        // register this script with the global singleton
        Globals.instance.currentScene = "4 New Game Menu";
    }

    // called before the first frame update
    void Start()
    {
        // set the "you are clicking here" cursor back to default
        CursorManager.instance.SetCursor();
        // update all the various labels
        TranslationManager.instance.UpdateSceneTexts();
        // fade the screen from black to clear
        SceneTransitionManager.instance.FadeIn();
    }

    // called every frame as long as the game is running
    void Update()
    {
        // set some defaults that will update depending on options selected
        string textShowOpponents = Globals.instance.textShowOpponents;
        // Defaults suit the depth view. The else branch below replaces both the caption and the
        // sprite of the view toggle when flavours are shown.
        Sprite spriteShowOpponents = spriteOpponents;
        // True shows each opponent's depth string and false shows its flavour string. Every
        // caption and stroke is rewritten each frame, so any change to these Globals strings
        // appears on the next frame without reloading the scene.
        if(Globals.instance.toggleView){
            // toggle is on, show depths            
            txtStrokeDunce.text = txtDunce.text = Globals.instance.textDunceDepth;
            txtStrokeNovice.text = txtNovice.text = Globals.instance.textNoviceDepth;
            txtStrokeApprentice.text = txtApprentice.text = Globals.instance.textApprenticeDepth;
            txtStrokeJockey.text = txtJockey.text = Globals.instance.textJockeyDepth;
            txtStrokeExpert.text = txtExpert.text = Globals.instance.textExpertDepth;
            txtStrokeMaster.text = txtMaster.text = Globals.instance.textMasterDepth;
            txtStrokeGrandmaster.text = txtGrandmaster.text = Globals.instance.textGrandmasterDepth;
            txtStrokeChampion.text = txtChampion.text = Globals.instance.textChampionDepth;
            txtStrokeTwoPlayer.text = txtTwoPlayer.text = Globals.instance.textTwoPlayerDepth;
        }else{
            // toggle is off, show flavours
            txtStrokeDunce.text = txtDunce.text = Globals.instance.textDunceFlavour;
            // Same nine caption and stroke pairs as the depth branch, so switching views never
            // leaves a mix of depth and flavour text.
            txtStrokeNovice.text = txtNovice.text = Globals.instance.textNoviceFlavour;
            txtStrokeApprentice.text = txtApprentice.text = Globals.instance.textApprenticeFlavour;
            txtStrokeJockey.text = txtJockey.text = Globals.instance.textJockeyFlavour;
            txtStrokeExpert.text = txtExpert.text = Globals.instance.textExpertFlavour;
            txtStrokeMaster.text = txtMaster.text = Globals.instance.textMasterFlavour;
            txtStrokeGrandmaster.text = txtGrandmaster.text = Globals.instance.textGrandmasterFlavour;
            txtStrokeChampion.text = txtChampion.text = Globals.instance.textChampionFlavour;
            txtStrokeTwoPlayer.text = txtTwoPlayer.text = Globals.instance.textTwoPlayerFlavour;
            // show different text on the opponents toggle button
            textShowOpponents = Globals.instance.textShowEngineIndex;
            // show different artwork on the opponents toggle button
            spriteShowOpponents = spriteIndex;
        }
        // update unaffected UI elements
        labelToggleView.text = textShowOpponents;
        // With toggleView true, the button keeps the show-opponents caption and spriteOpponents.
        // With it false, it shows the engine-index caption and spriteIndex.
        imgButtonToggleView.sprite = imgShadowToggleView.sprite = spriteShowOpponents;

        // The mode toggle shows the art of the mode a press would switch to: spriteDuel while in
        // battle mode, spriteBattle while in duel mode.
        Sprite spriteShowMode = spriteBattle;
        if(Globals.instance.battleMode){
            // battle mode, show duel artwork on the mode toggle button
            spriteShowMode = spriteDuel;
        }
        imgButtonToggleMode.sprite = imgShadowToggleMode.sprite = spriteShowMode;

        // Rewritten every frame like the other captions, so it follows the current Globals string.
        labelMainMenu.text = Globals.instance.textBackToMenu;

        // update mode graphic, menu graphic, and toggle label based on mode
        string actualModeString = Globals.instance.textDuelMode;
        Sprite iconModeSprite = spriteIconDuel;
        if(Globals.instance.battleMode){
            actualModeString = Globals.instance.textBattleMode;
            iconModeSprite = spriteIconBattle;
        }
        // One sprite goes to all four header images, shadows included, so the left and right sides
        // always match.
        imgIconShadowRight.sprite = imgIconShadowLeft.sprite = imgIconLeft.sprite = imgIconRight.sprite = iconModeSprite;
        // fill in the mode text label
        txtMode.text = actualModeString;
        // The toggle caption names the opposite mode: textShowBattle while in duel mode,
        // textShowDuel while in battle mode.
        string textShowMode = Globals.instance.textShowBattle;
        if(Globals.instance.battleMode){
            textShowMode = Globals.instance.textShowDuel;
        }
        labelToggleMode.text = textShowMode;
        // update versus text and character unlock icons
        txtVersus.text = Globals.instance.textVersus;
        // Each mode keeps its own progress counter, so a ToggleMode press can change which
        // opponents appear unlocked on the next frame. The cases below use steps of five from 0 to
        // 80.
        int progress = Globals.instance.battleMode ? Globals.instance.progressBattle : Globals.instance.progressDuel;
        // In this switch, the tens digit of progress is the number of opponents beyond Dunce that
        // are unlocked. So 0 and 5 unlock none, and 30 or 35 unlock Novice, Apprentice and Jockey.
        // Each case sets all seven buttons and icons, so nothing stale survives from an earlier
        // frame. A value outside the listed cases, such as 12 or 90, matches nothing and leaves
        // buttons and icons as they already were.
        switch(progress){
            case 0:
            // No wins yet, so all seven opponents past Dunce stay non-interactable and show their
            // Off art.
            case 5:
                // zero wins        
                // default 0
                buttonNovice.interactable = false;
                buttonApprentice.interactable = false;
                buttonJockey.interactable = false;
                buttonExpert.interactable = false;
                buttonMaster.interactable = false;
                buttonGrandmaster.interactable = false;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNoviceOff;
                imgApprentice.sprite = spriteEnemyApprenticeOff;
                imgJockey.sprite = spriteEnemyJockeyOff;
                imgExpert.sprite = spriteEnemyExpertOff;
                imgMaster.sprite = spriteEnemyMasterOff;
                imgGrandmaster.sprite = spriteEnemyGrandmasterOff;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 10:
            // Ten or fifteen unlock Novice only. The half step of five changes bezels in the next
            // switch but never unlock state.
            case 15:
                // one win
                // unlocks 1
                buttonNovice.interactable = true;
                buttonApprentice.interactable = false;
                buttonJockey.interactable = false;
                buttonExpert.interactable = false;
                buttonMaster.interactable = false;
                buttonGrandmaster.interactable = false;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprenticeOff;
                imgJockey.sprite = spriteEnemyJockeyOff;
                imgExpert.sprite = spriteEnemyExpertOff;
                imgMaster.sprite = spriteEnemyMasterOff;
                imgGrandmaster.sprite = spriteEnemyGrandmasterOff;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 20:
            // Twenty or twenty-five add Apprentice to the unlocked set.
            case 25:
                // two wins
                // unlocks 2
                buttonNovice.interactable = true;
                buttonApprentice.interactable = true;
                buttonJockey.interactable = false;
                buttonExpert.interactable = false;
                buttonMaster.interactable = false;
                buttonGrandmaster.interactable = false;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprentice;
                imgJockey.sprite = spriteEnemyJockeyOff;
                imgExpert.sprite = spriteEnemyExpertOff;
                imgMaster.sprite = spriteEnemyMasterOff;
                imgGrandmaster.sprite = spriteEnemyGrandmasterOff;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 30:
            // Thirty or thirty-five add Jockey, making three unlocked opponents past Dunce.
            case 35:
                // three wins
                // unlocks 3
                buttonNovice.interactable = true;
                buttonApprentice.interactable = true;
                buttonJockey.interactable = true;
                buttonExpert.interactable = false;
                buttonMaster.interactable = false;
                buttonGrandmaster.interactable = false;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprentice;
                imgJockey.sprite = spriteEnemyJockey;
                imgExpert.sprite = spriteEnemyExpertOff;
                imgMaster.sprite = spriteEnemyMasterOff;
                imgGrandmaster.sprite = spriteEnemyGrandmasterOff;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 40:
            // Forty or forty-five add Expert.
            case 45:
                // four wins
                // unlocks 4
                buttonNovice.interactable = true;
                buttonApprentice.interactable = true;
                buttonJockey.interactable = true;
                buttonExpert.interactable = true;
                buttonMaster.interactable = false;
                buttonGrandmaster.interactable = false;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprentice;
                imgJockey.sprite = spriteEnemyJockey;
                imgExpert.sprite = spriteEnemyExpert;
                imgMaster.sprite = spriteEnemyMasterOff;
                imgGrandmaster.sprite = spriteEnemyGrandmasterOff;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 50:
            // Fifty or fifty-five add Master.
            case 55:
                // five wins
                // unlocks 5
                buttonNovice.interactable = true;
                buttonApprentice.interactable = true;
                buttonJockey.interactable = true;
                buttonExpert.interactable = true;
                buttonMaster.interactable = true;
                buttonGrandmaster.interactable = false;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprentice;
                imgJockey.sprite = spriteEnemyJockey;
                imgExpert.sprite = spriteEnemyExpert;
                imgMaster.sprite = spriteEnemyMaster;
                imgGrandmaster.sprite = spriteEnemyGrandmasterOff;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 60:
            // Sixty or sixty-five add Grandmaster, leaving only Champion locked.
            case 65:
                // six wins
                // unlocks 6
                buttonNovice.interactable = true;
                buttonApprentice.interactable = true;
                buttonJockey.interactable = true;
                buttonExpert.interactable = true;
                buttonMaster.interactable = true;
                buttonGrandmaster.interactable = true;
                buttonChampion.interactable = false;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprentice;
                imgJockey.sprite = spriteEnemyJockey;
                imgExpert.sprite = spriteEnemyExpert;
                imgMaster.sprite = spriteEnemyMaster;
                imgGrandmaster.sprite = spriteEnemyGrandmaster;
                imgChampion.sprite = spriteEnemyChampionOff;
                break;
            case 70:
            case 75:
            // Eighty shares the fully unlocked case with 70 and 75. These three values differ only
            // in the bezel switch below.
            case 80:
                // seven wins
                // unlocks all
                buttonNovice.interactable = true;
                buttonApprentice.interactable = true;
                buttonJockey.interactable = true;
                buttonExpert.interactable = true;
                buttonMaster.interactable = true;
                buttonGrandmaster.interactable = true;
                buttonChampion.interactable = true;

                imgNovice.sprite = spriteEnemyNovice;
                imgApprentice.sprite = spriteEnemyApprentice;
                imgJockey.sprite = spriteEnemyJockey;
                imgExpert.sprite = spriteEnemyExpert;
                imgMaster.sprite = spriteEnemyMaster;
                imgGrandmaster.sprite = spriteEnemyGrandmaster;
                imgChampion.sprite = spriteEnemyChampion;
                break;
        }

        // In this switch, the tens digit is the number of gold bezels counted from Dunce. The next
        // opponent is bronze when progress ends in 0 and silver when it ends in 5, and the rest
        // are steel. For example, 45 gives four gold (Dunce to Jockey), Expert silver and three
        // steel, while 80 makes all eight gold. Unlisted values match no case and change nothing
        // here either.
        switch(progress){
            // each progress value has a different bezel distribution
            case 0:
                // zero wins, Dunce bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelBronze;
                imgNoviceBezel.sprite = spriteEnemyBezelSteel;
                imgApprenticeBezel.sprite = spriteEnemyBezelSteel;
                imgJockeyBezel.sprite = spriteEnemyBezelSteel;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                // The caption gradient repeats the bezel metal of the same opponent. The
                // two-player caption is never given a gradient.
                txtDunce.colorGradientPreset = rampBronze;
                txtNovice.colorGradientPreset = rampSteel;
                txtApprentice.colorGradientPreset = rampSteel;
                txtJockey.colorGradientPreset = rampSteel;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 5:
                // zero wins, Dunce silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelSilver;
                imgNoviceBezel.sprite = spriteEnemyBezelSteel;
                imgApprenticeBezel.sprite = spriteEnemyBezelSteel;
                imgJockeyBezel.sprite = spriteEnemyBezelSteel;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampSilver;
                txtNovice.colorGradientPreset = rampSteel;
                txtApprentice.colorGradientPreset = rampSteel;
                txtJockey.colorGradientPreset = rampSteel;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 10:
                // one win, Dunce gold, Novice bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelBronze;
                imgApprenticeBezel.sprite = spriteEnemyBezelSteel;
                imgJockeyBezel.sprite = spriteEnemyBezelSteel;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampBronze;
                txtApprentice.colorGradientPreset = rampSteel;
                txtJockey.colorGradientPreset = rampSteel;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            // Fifteen keeps Dunce gold and moves Novice from bronze to silver.
            case 15:
                // one win, Dunce gold, Novice silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelSilver;
                imgApprenticeBezel.sprite = spriteEnemyBezelSteel;
                imgJockeyBezel.sprite = spriteEnemyBezelSteel;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampSilver;
                txtApprentice.colorGradientPreset = rampSteel;
                txtJockey.colorGradientPreset = rampSteel;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            // Twenty makes Novice gold and starts Apprentice at bronze.
            case 20:
                // two wins, Dunce gold, Novice gold, Apprentice bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelBronze;
                imgJockeyBezel.sprite = spriteEnemyBezelSteel;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampBronze;
                txtJockey.colorGradientPreset = rampSteel;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 25:
                // two wins, Dunce gold, Novice gold, Apprentice silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelSilver;
                imgJockeyBezel.sprite = spriteEnemyBezelSteel;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampSilver;
                txtJockey.colorGradientPreset = rampSteel;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            // Thirty makes Apprentice gold and starts Jockey at bronze, matching the three unlocks
            // in the first switch.
            case 30:
                // three wins, Dunce gold, Novice gold, Apprentice gold, Jockey bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelBronze;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampBronze;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 35:
                // three wins, Dunce gold, Novice gold, Apprentice gold, Jockey silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelSilver;
                imgExpertBezel.sprite = spriteEnemyBezelSteel;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampSilver;
                txtExpert.colorGradientPreset = rampSteel;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            // Forty makes Jockey gold and starts Expert at bronze.
            case 40:
                // four wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelBronze;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampBronze;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 45:
                // four wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelSilver;
                imgMasterBezel.sprite = spriteEnemyBezelSteel;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampSilver;
                txtMaster.colorGradientPreset = rampSteel;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            // Fifty makes Expert gold and starts Master at bronze.
            case 50:
                // five wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert gold, Master bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelBronze;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampBronze;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 55:
                // five wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert gold, Master silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelSilver;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSteel;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampSilver;
                txtGrandmaster.colorGradientPreset = rampSteel;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            // Sixty makes Master gold and starts Grandmaster at bronze.
            case 60:
                // six wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert gold, Master gold, Grandmaster bronze, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelGold;
                imgGrandmasterBezel.sprite = spriteEnemyBezelBronze;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampGold;
                txtGrandmaster.colorGradientPreset = rampBronze;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 65:
                // six wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert gold, Master gold, Grandmaster silver, rest steel
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelGold;
                imgGrandmasterBezel.sprite = spriteEnemyBezelSilver;
                imgChampionBezel.sprite = spriteEnemyBezelSteel;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampGold;
                txtGrandmaster.colorGradientPreset = rampSilver;
                txtChampion.colorGradientPreset = rampSteel;
                break;
            case 70:
                // seven wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert gold, Master gold, Grandmaster gold, Champion bronze
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelGold;
                imgGrandmasterBezel.sprite = spriteEnemyBezelGold;
                // At 70 every opponent but Champion is gold. Champion moves from bronze at 70 to
                // silver at 75 and to gold at 80.
                imgChampionBezel.sprite = spriteEnemyBezelBronze;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampGold;
                txtGrandmaster.colorGradientPreset = rampGold;
                txtChampion.colorGradientPreset = rampBronze;
                break;
            case 75:
                // seven wins, Dunce gold, Novice gold, Apprentice gold, Jockey gold, Expert gold, Master gold, Grandmaster gold, Champion silver
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelGold;
                imgGrandmasterBezel.sprite = spriteEnemyBezelGold;
                imgChampionBezel.sprite = spriteEnemyBezelSilver;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampGold;
                txtGrandmaster.colorGradientPreset = rampGold;
                txtChampion.colorGradientPreset = rampSilver;
                break;
            case 80:
                // eight wins, all gold, last possible combo
                imgDunceBezel.sprite = spriteEnemyBezelGold;
                imgNoviceBezel.sprite = spriteEnemyBezelGold;
                imgApprenticeBezel.sprite = spriteEnemyBezelGold;
                imgJockeyBezel.sprite = spriteEnemyBezelGold;
                imgExpertBezel.sprite = spriteEnemyBezelGold;
                imgMasterBezel.sprite = spriteEnemyBezelGold;
                imgGrandmasterBezel.sprite = spriteEnemyBezelGold;
                imgChampionBezel.sprite = spriteEnemyBezelGold;

                txtDunce.colorGradientPreset = rampGold;
                txtNovice.colorGradientPreset = rampGold;
                txtApprentice.colorGradientPreset = rampGold;
                txtJockey.colorGradientPreset = rampGold;
                txtExpert.colorGradientPreset = rampGold;
                txtMaster.colorGradientPreset = rampGold;
                txtGrandmaster.colorGradientPreset = rampGold;
                txtChampion.colorGradientPreset = rampGold;
                break;
        }
    }

    /* ---------- BUTTON HANDLERS BELOW THIS POINT ---------- */

    // player starts a new game
    public void StartNewGame(string type){
        // The type string comes from the calling button and must match a case exactly, letter case
        // included. Opponents map to difficulty -1 for Dunce up to 6 for Champion, one step higher
        // per rank, and each of them sets singlePlayer. "2P" clears singlePlayer. An unmatched
        // string changes neither value, yet the sound and scene change below still run.
        switch(type){
            case "Dunce":
                // default opponent
                Globals.instance.difficulty = -1;
                Globals.instance.singlePlayer = true;
                break;
            case "Novice":
                // unlocked by 1 win
                Globals.instance.difficulty = 0;
                Globals.instance.singlePlayer = true;
                break;
            case "Apprentice":
                // unlocked by 2 wins
                Globals.instance.difficulty = 1;
                Globals.instance.singlePlayer = true;
                break;
            case "Jockey":
                // unlocked by 3 wins
                Globals.instance.difficulty = 2;
                Globals.instance.singlePlayer = true;
                break;
            case "Expert":
                // unlocked by 4 wins
                Globals.instance.difficulty = 3;
                Globals.instance.singlePlayer = true;
                break;
            case "Master":
                // unlocked by 5 wins
                Globals.instance.difficulty = 4;
                Globals.instance.singlePlayer = true;
                break;
            case "Grandmaster":
                // unlocked by 6 wins
                Globals.instance.difficulty = 5;
                Globals.instance.singlePlayer = true;
                break;
            case "Champion":
                // unlocked by 7 wins
                Globals.instance.difficulty = 6;
                Globals.instance.singlePlayer = true;
                break;
            case "2P":
                // Difficulty is not written in this case, so it keeps whatever value it held
                // before this call.
                Globals.instance.singlePlayer = false;
                break;
        }
        // play fight start sound
        string startSound = "newDuel";
        // The start sound follows the current mode: newBattle in battle mode, newDuel otherwise.
        if(Globals.instance.battleMode){
            startSound = "newBattle";
        }
        PASystemManager.instance.PlaySound(startSound);
        // This flag is true only when the boombox's current clip is named exactly Menu. It is
        // passed to GoToNewScene as the second argument; any other clip name passes false.
        bool forceNewMusic = false;
        // Reads the clip name from the AudioSource on the boombox object and compares it as an
        // exact string.
        if(BoomboxManager.instance.GetComponent<AudioSource>().clip.name == "Menu"){
            forceNewMusic = true;
        }
        // switch scenes to new game table
        SceneTransitionManager.instance.GoToNewScene("5 Table", forceNewMusic);
    }

    // player wants to return to the main menu
    public void BackToMainMenu(){
        // Plays the back sound, then requests the main menu scene. The second argument here is
        // always true, whereas StartNewGame computes it from the playing clip.
        PASystemManager.instance.PlaySound("backDrum");
        // switch scenes back to the main menu
        SceneTransitionManager.instance.GoToNewScene("2 Main Menu", true);
    }

    // switch between depths and flavours
    public void ToggleView(){
        // toggle view status in global singleton
        Globals.instance.toggleView = !Globals.instance.toggleView;
        // play that page turn sound
        string toggleSound = "pageTurn2";
        // The sound is chosen after the flip, so it reflects the new state: pageTurn1 when
        // switching to depths, pageTurn2 when switching to flavours. No captions are changed here,
        // because the next Update reads toggleView and redraws them.
        if(Globals.instance.toggleView){
            // the sound effect differs depending on which way the toggle is pointing
            toggleSound = "pageTurn1";
        }
        // Played once per press, after toggleView has already been flipped.
        PASystemManager.instance.PlaySound(toggleSound);
        // save preferences file, this button is so frequently used I am making it save every time
        FileIOManager.instance.SavePrefs();
    }

    // switch between duel mode and battle mode
    public void ToggleMode(){
        // invert toggle in battle mode singleton
        Globals.instance.battleMode = !Globals.instance.battleMode;
        // The sound is chosen after the flip: modeChange2 when entering battle mode, modeChange1
        // when entering duel mode. Flipping battleMode also makes the next Update read the other
        // progress counter, so unlock icons and bezels can change along with the mode art.
        string toggleSound = "modeChange1";
        if(Globals.instance.battleMode){
            toggleSound = "modeChange2"; 
        }
        // Played before SavePrefs, so the sound starts on the same press that the new mode is
        // saved.
        PASystemManager.instance.PlaySound(toggleSound);
        // As in ToggleView, prefs are saved on every press, after battleMode has already changed.
        FileIOManager.instance.SavePrefs();
    }
}
