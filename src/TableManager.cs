/*
 * Sets up the table scene and handles its on-screen controls. Awake registers the static instance,
 * removes objects used only in single-player or two-player games, starts the chosen gameplay song
 * if it isn't already playing, and adds a mouseover tracker to the settings button. Start finds
 * the canvases, applies quality, cursor and piece style, and requests first-play trophies before
 * fading in. The public methods are UI callbacks: the concede and draw-offer modals that tween
 * open and closed, their answer handlers that end the game through TheRexmaster2000, camera reset,
 * undo toggling, and leaving for the new-game menu, which first removes the tracker and nulls the
 * scene's singletons.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TableManager : MonoBehaviour
{
	/// <summary>
	/// Static handle for other scripts; set in Awake and cleared in GoToNewGameMenu.
	/// </summary>
	public static TableManager instance;

	public MeshFilter LeftGoldGuardMeshFilter;
	public MeshCollider LeftGoldGuardMeshCollider;
	public MeshFilter LeftGoldGuardBaseMeshFilter;
	public MeshCollider LeftGoldGuardBaseMeshCollider;

	public MeshFilter RightGoldGuardMeshFilter;
	public MeshCollider RightGoldGuardMeshCollider;
	public MeshFilter RightGoldGuardBaseMeshFilter;
	public MeshCollider RightGoldGuardBaseMeshCollider;

	public MeshFilter LeftGoldPriestMeshFilter;
	public MeshCollider LeftGoldPriestMeshCollider;
	public MeshFilter LeftGoldPriestBaseMeshFilter;
	public MeshCollider LeftGoldPriestBaseMeshCollider;

	public MeshFilter RightGoldPriestMeshFilter;
	public MeshCollider RightGoldPriestMeshCollider;
	public MeshFilter RightGoldPriestBaseMeshFilter;
	public MeshCollider RightGoldPriestBaseMeshCollider;

	public MeshFilter GoldKingMeshFilter;
	public MeshCollider GoldKingMeshCollider;
	public MeshFilter GoldKingBaseMeshFilter;
	public MeshCollider GoldKingBaseMeshCollider;

	public GameObject GoldGem;

	public MeshFilter LeftRedGuardMeshFilter;
	public MeshCollider LeftRedGuardMeshCollider;
	public MeshFilter LeftRedGuardBaseMeshFilter;
	public MeshCollider LeftRedGuardBaseMeshCollider;

	public MeshFilter RightRedGuardMeshFilter;
	public MeshCollider RightRedGuardMeshCollider;
	public MeshFilter RightRedGuardBaseMeshFilter;
	public MeshCollider RightRedGuardBaseMeshCollider;

	public MeshFilter LeftRedPriestMeshFilter;
	public MeshCollider LeftRedPriestMeshCollider;
	public MeshFilter LeftRedPriestBaseMeshFilter;
	public MeshCollider LeftRedPriestBaseMeshCollider;

	public MeshFilter RightRedPriestMeshFilter;
	public MeshCollider RightRedPriestMeshCollider;
	public MeshFilter RightRedPriestBaseMeshFilter;
	public MeshCollider RightRedPriestBaseMeshCollider;

	public MeshFilter RedKingMeshFilter;
	public MeshCollider RedKingMeshCollider;
	public MeshFilter RedKingBaseMeshFilter;
	public MeshCollider RedKingBaseMeshCollider;

	public GameObject RedGem;

	public GameObject LeftGoldGuardTag;
	public GameObject RightGoldGuardTag;
	public GameObject LeftGoldPriestTag;
	public GameObject RightGoldPriestTag;
	public GameObject GoldKingTag;
	public GameObject LeftRedGuardTag;
	public GameObject RightRedGuardTag;
	public GameObject LeftRedPriestTag;
	public GameObject RightRedPriestTag;
	public GameObject RedKingTag;

	public GameObject setDressing;
	public GameObject redThrone;
	public GameObject demoManager;
	public GameObject lofiBG;

	/// <summary>
	/// Found by name in Start and hidden while Space is held.
	/// </summary>
	private GameObject canvasTable;
	private GameObject canvasPermanents;

	public Button buttonUndo;
	public Button buttonBackdropConcede;
	public Image imgShadowUndo;
	public Image imgConcedeAngel;
	public Image imgGameOverMarquee;
	public Image imgBackdropConcede;
	public Image imgBackdropOfferDraw;
	public Image imgBackdropThinking;
	public RectTransform rectTransformBackdropConcede;
	public RectTransform rectTransformModalConcede;
	public RectTransform rectTransformBackdropOfferDraw;
	public RectTransform rectTransformModalOfferDraw;
	public RectTransform rectTransformBackdropThinking;
	public RectTransform rectTransformModalThinking;

	public Sprite altConcedeAngel;
	public Sprite modalMarqueeGold;
	public Sprite modalMarqueeRed;
	public Sprite modalMarqueeSilver;

	public Sprite insigniaDuel;
	public SpriteRenderer insignia;

	public Camera cameraTableTitles;

	public TextMeshProUGUI txtModeExplain;
	public TextMeshProUGUI txtModeExplainDismiss;
	public TextMeshProUGUI labelNewGameMenu;
	public TextMeshProUGUI labelResetCamera;
	public TextMeshProUGUI labelUndo;
	public TextMeshProUGUI txtThinking;
	public TextMeshProUGUI txtDrawOffer;
	public TextMeshProUGUI txtDrawExplain;
	public TextMeshProUGUI txtDrawAccept;
	public TextMeshProUGUI txtDrawDecline;
	public TextMeshProUGUI txtGameOver;
	public TextMeshProUGUI txtGameOverOK;
	public TextMeshProUGUI txtConcede;
	public TextMeshProUGUI txtConcedeYes;
	public TextMeshProUGUI txtConcedeNo;

	public Button btnYes;
	public Button btnNo;
	public Button btnAccept;
	public Button btnDecline;
	public Button btnOK;

	/// <summary>
	/// Scale tween length in seconds. The backdrop fade uses two-thirds of it: 0.3 / 3 * 2 = 0.2 s.
	/// </summary>
	private float durationModal = 0.3f;

	private void Awake ()
	{
		instance = this;
    Globals.instance.currentScene = "5 Table";

    // Single-player tables lose the undo button, its shadow and the red throne. Two-player tables
    // lose lofiBG and show the alternate concede image.
    if (Globals.instance.singlePlayer) {
    	Destroy(buttonUndo.gameObject);
    	Destroy(imgShadowUndo.gameObject);
    	Destroy(redThrone);
    }
    else {
    	Destroy(lofiBG);
    	imgConcedeAngel.sprite = altConcedeAngel;
    }

    if (!Globals.instance.battleMode) {
    	insignia.sprite = insigniaDuel;
    }

    AudioSource audio = BoomboxManager.instance.GetComponent<AudioSource>();
		string song = null;
		// Picks GameplayN for Globals.song 0 to 7, but only when the boombox isn't already playing
		// that clip, so a song already running continues without restarting. Any other value
		// leaves song null, and nothing changes.
		if (Globals.instance.song == 0 && audio.clip.name != "Gameplay0") {
			song = "Gameplay0";
		}
		else if (Globals.instance.song == 1 && audio.clip.name != "Gameplay1") {
			song = "Gameplay1";
		}
		else if (Globals.instance.song == 2 && audio.clip.name != "Gameplay2") {
			song = "Gameplay2";
		}
		else if (Globals.instance.song == 3 && audio.clip.name != "Gameplay3") {
			song = "Gameplay3";
		}
		else if (Globals.instance.song == 4 && audio.clip.name != "Gameplay4") {
			song = "Gameplay4";
		}
		else if (Globals.instance.song == 5 && audio.clip.name != "Gameplay5") {
			song = "Gameplay5";
		}
		else if (Globals.instance.song == 6 && audio.clip.name != "Gameplay6") {
			song = "Gameplay6";
		}
		else if (Globals.instance.song == 7 && audio.clip.name != "Gameplay7") {
			song = "Gameplay7";
		}
		if (song != null) {
			BoomboxManager.instance.PlaySong(song);
		}

		if (Globals.instance.titlesOn) {
			cameraTableTitles.enabled = true;
		}

		// GoToNewGameMenu destroys this component again when leaving the scene.
		SettingsManager.instance.buttonSettings.gameObject.AddComponent<TableMouseoverManager>();
	}

	private void Start ()
	{
		// GameObject.Find only returns active objects, so both canvases must be active when Start
		// runs.
		canvasTable = GameObject.Find("CANVAS Table");
		canvasPermanents = GameObject.Find("** PERMANENTS **");

    TranslationManager.instance.UpdateSceneTexts();

    // Forces high quality on entry, setting the flag before calling ToggleQuality(true).
    if (!Globals.instance.qualityHigh) {
    	Globals.instance.qualityHigh = true;
    	QualityToggleManager.instance.ToggleQuality(true);
    }

    CursorManager.instance.ChangeCursor("gold");

    // In a single-player game with swapped colours, the cursor becomes red, and piece type 0 is
    // cycled three times.
    if (Globals.instance.swapColours && Globals.instance.singlePlayer) {
    	CursorManager.instance.ChangeCursor("red");
    	if (Globals.instance.pieceType == 0) {
    		PieceStyleManager.instance.CyclePieceType(true);
    		PieceStyleManager.instance.CyclePieceType(true);
    		PieceStyleManager.instance.CyclePieceType(true);
    	}
    }

    // Stored piece types 1 and 2 are reapplied by resetting pieceType to 0 and then calling
    // CyclePieceType(true) once or twice.
    if (Globals.instance.pieceType == 1) {
    	Globals.instance.pieceType = 0;
    	PieceStyleManager.instance.CyclePieceType(true);
    }
    else if (Globals.instance.pieceType == 2) {
    	Globals.instance.pieceType = 0;
    	PieceStyleManager.instance.CyclePieceType(true);
    	PieceStyleManager.instance.CyclePieceType(true);
    }

    // Trophies are requested on every entry to the table scene.
    if (Globals.instance.singlePlayer) {
    	SocialManager.instance.EarnTrophy("firstSinglePlay");
    }
    else {
    	SocialManager.instance.EarnTrophy("firstTwoPlay");
    }

    if (Globals.instance.battleMode) {
    	SocialManager.instance.EarnTrophy("firstBattle");
    }
    else {
    	SocialManager.instance.EarnTrophy("firstDuel");
    }

    SceneTransitionManager.instance.FadeIn();
    DebugTools.instance.dcount = 0;
	}

	private void Update ()
	{
		bool alt = (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
    // Alt+C calls StartAI(false) in single-player games, and only while clicksOn is true. Alt+A
    // activates the demo manager object.
    if (Input.GetKeyDown(KeyCode.C) && alt && Globals.instance.singlePlayer && TheRexmaster2000.instance.clicksOn) {
      TheRexmaster2000.instance.StartAI(false);
    }
    else if (Input.GetKeyDown(KeyCode.A) && alt) {
      demoManager.SetActive(true);
    }        
    // Both canvases are hidden while Space is held. Key-up always restores them, even if the press
    // was ignored because clicksOn was false.
    if (Input.GetKeyDown(KeyCode.Space) && TheRexmaster2000.instance.clicksOn) {
    	SpacePressed(false);
    }
    if (Input.GetKeyUp(KeyCode.Space)) {
    	SpacePressed(true);
    }
	}

	private void SpacePressed (bool up)
	{
		canvasTable.SetActive(up);
		canvasPermanents.SetActive(up);
	}

	public void Concede (bool on)
  {
    // Turning enabled off and on makes the Selectable run OnDisable and OnEnable, which clears any
    // leftover highlighted or pressed state.
    btnNo.enabled = false;
    btnNo.enabled = true;
    btnYes.interactable = btnNo.interactable = on;

    string clickSound = "modalDismiss";
    float alphaTarget = 0f;
    Vector3 scaleTarget = new Vector3(0f,0f,1f);
    LeanTweenType scaleEase = LeanTweenType.easeInBack;
    LeanTweenType alphaEase = LeanTweenType.easeInQuad;

    // Opening fades the backdrop to 0.8 alpha and scales the modal to full size with overshoot.
    // Closing goes back to 0 alpha and zero scale.
    if (on) {
    	clickSound = "backDrum";
    	alphaTarget = 0.8f;
			scaleTarget = new Vector3(1f,1f,1f);
			scaleEase = LeanTweenType.easeOutBack;
			alphaEase = LeanTweenType.easeOutQuad;
    }

    PASystemManager.instance.PlaySound(clickSound);

    // The backdrop takes clicks only while the modal is open.
    buttonBackdropConcede.interactable = on;
    imgBackdropConcede.raycastTarget = on;

    // Running tweens are cancelled so that reopening during a close, or closing during an open,
    // doesn't leave the old tween running as well.
    LeanTween.cancel(rectTransformModalConcede);
    LeanTween.cancel(rectTransformBackdropConcede);
    LeanTween.alpha(rectTransformBackdropConcede, alphaTarget, durationModal/3f*2f).setEase(alphaEase);
    LeanTween.scale(rectTransformModalConcede, scaleTarget, durationModal).setEase(scaleEase);
	}

	/// <summary>
	/// Always closes the modal. On accept, a single-player game with no declined draw ends with
	/// GameEnd(false, "concede"); every other case ends as a draw.
	/// </summary>
	public void RubyInputConcede (bool accept)
  {
    PASystemManager.instance.PlaySound("guiClickRuby");
    Concede(false);

    if (accept) {
    	if (Globals.instance.singlePlayer && !TheRexmaster2000.instance.drawDeclined) {
    		TheRexmaster2000.instance.GameEnd(false, "concede", 0.2f);
    	}
    	else {
    		TheRexmaster2000.instance.GameEnd(true, "draw", 0.2f);
    	}
    }
	}

	public void OfferDraw (bool on)
  {
    btnAccept.interactable = btnDecline.interactable = on;

    // A scale x above 0 means the concede modal is open or still animating, so it is closed before
    // the draw modal shows.
    if (rectTransformModalConcede.localScale.x > 0f) {
    	Concede(false);
    }

    string clickSound = "modalDismiss";
    float alphaTarget = 0f;
    Vector3 scaleTarget = new Vector3(0f,0f,1f);
    LeanTweenType scaleEase = LeanTweenType.easeInBack;
    LeanTweenType alphaEase = LeanTweenType.easeInQuad;

    if (on) {
    	clickSound = "AIOfferDraw";
    	alphaTarget = 0.8f;
			scaleTarget = new Vector3(1f,1f,1f);
			scaleEase = LeanTweenType.easeOutBack;
			alphaEase = LeanTweenType.easeOutQuad;
    }

    PASystemManager.instance.PlaySound(clickSound);

    // Unlike Concede, this only toggles the backdrop's raycastTarget; no backdrop button is
    // changed.
    imgBackdropOfferDraw.raycastTarget = on;

    LeanTween.cancel(rectTransformModalOfferDraw);
    LeanTween.cancel(rectTransformBackdropOfferDraw);
    LeanTween.alpha(rectTransformBackdropOfferDraw, alphaTarget, durationModal/3f*2f).setEase(alphaEase);
    LeanTween.scale(rectTransformModalOfferDraw, scaleTarget, durationModal).setEase(scaleEase);
	}

	public void RubyInputDrawOffer (bool accept)
  {
		 PASystemManager.instance.PlaySound("guiClickRuby");
    OfferDraw(false);

    if (accept) {
      // Accepting ends the game as a draw with a 0.2 s argument; declining calls DeclineDraw.
      TheRexmaster2000.instance.GameEnd(true, "draw", 0.2f);
    }
    else {
      TheRexmaster2000.instance.DeclineDraw();
    }
	}

	public void GoToNewGameMenu ()
	{
    // Disabled at once so a second click can't start another transition.
    btnOK.interactable = false;
    PASystemManager.instance.PlaySound("guiClickRuby");
    // Camera angles, zoom and prefs are stored only in single-player games.
    if (Globals.instance.singlePlayer) {
			CameraPivotManager.instance.StoreEulers();
			CameraZoomManager.instance.StoreZoom();
    	FileIOManager.instance.SavePrefs();
    }
    // Removes the tracker that Awake added to the settings button.
    Destroy(SettingsManager.instance.buttonSettings.gameObject.GetComponent<TableMouseoverManager>());
		// Nulls this scene's static instances. TableMouseoverManager checks
		// TheRexmaster2000.instance for null before using it.
		CameraPivotManager.instance = null;
		CameraZoomManager.instance = null;
		GlowFillManager.instance = null;
		TorvodorEngine.instance = null;
		instance = null;
		TheRexmaster2000.instance = null;
		PASystemManager.instance.PlaySound("newGame");
		SceneTransitionManager.instance.GoToNewScene("4 New Game Menu", false);
	}

	public void ResetCamera ()
  {
  	if (CameraPivotManager.instance.pivotOn) {
  		PASystemManager.instance.PlaySound("cameraReset");
  		// The target yaw is 180 in two-player games when it isn't gold's turn, and 0 otherwise.
  		int targetHorizontal = 0;
  		if (!Globals.instance.singlePlayer && !TheRexmaster2000.instance.goldTurn) {
  			targetHorizontal = 180;
  		}
			CameraPivotManager.instance.ResetCamera(targetHorizontal, 0f, true);
		}
		else {
		 	// When pivoting is off, only the failure sound plays.
		 	PASystemManager.instance.PlaySound("cameraResetFail");
		}
	}

	public void ToggleUndoButton (bool on)
  {
		// In single-player games Awake destroys the undo button's object, so this reference
		// compares equal to null and the call does nothing. The call also does nothing when the
		// state already matches.
		if (buttonUndo != null && buttonUndo.interactable != on) {
	    buttonUndo.interactable = on;
	    // The same off/on cycle as in Concede, clearing the button's leftover visual state.
	    buttonUndo.enabled = false;
	    buttonUndo.enabled = true;
      imgShadowUndo.enabled = on;
		}
	}
}
