/*
 * Runs a thirteen-step click-through tutorial scene. An accepted left-button release calls
 * NextStep, which raises tutorialStep and runs that step's case: it swaps the text marquee and
 * schedules LeanTween moves for pieces, slab boards and display rigs. While a step animates,
 * tweening stays true and clicks are ignored; each step's last tween or delayed call reaches
 * ReadyForInput, which clears the flag and shows the continue prompt. CycleMarquee and
 * ResetMarqueePosition alternate two panels through firstMarqueeOut, so odd steps write to the
 * second panel and even steps to the first. Step 13 calls LeaveTutorial, which cancels all tweens
 * and loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TutorialManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared again in LeaveTutorial just before the scene change.
	/// </summary>
	public static TutorialManager instance;

	/// <summary>
	/// Continue prompt, hidden as each step starts and shown again by ReadyForInput.
	/// </summary>
	public GameObject clickToContinue;
	public GameObject holdToOrbit;

	/// <summary>
	/// Ten board pieces. Their local positions are tweened onto the squares' localPosition values
	/// and onto the grave positions.
	/// </summary>
	public GameObject goldGuardLeft;
	public GameObject goldGuardRight;
	public GameObject goldPriestLeft;
	public GameObject goldPriestRight;
	public GameObject goldKing;
	public GameObject redGuardLeft;
	public GameObject redGuardRight;
	public GameObject redPriestLeft;
	public GameObject redPriestRight;
	public GameObject redKing;
	
	/// <summary>
	/// Four display rigs (board, guard, priest, king). Each slides in for its steps and is
	/// destroyed by KillDisplay once a later step slides it out; the numbered children are moved on
	/// their own.
	/// </summary>
	public GameObject boardDisplay;
	public GameObject guardDisplay;
	public GameObject guardDisplay1;
	public GameObject guardDisplay2;
	public GameObject priestDisplay;
	public GameObject priestDisplay1;
	public GameObject priestDisplay2;
	public GameObject kingDisplay;
	public GameObject kingDisplay1;
	public GameObject kingDisplay2;

	/// <summary>
	/// Slab objects for the three piece rigs: 9 guard, 17 priest and 25 king slabs, switched on and
	/// dropped in sequence in steps 5, 7 and 9.
	/// </summary>
	public GameObject guardSlab1;
	public GameObject guardSlab2;
	public GameObject guardSlab3;
	public GameObject guardSlab4;
	public GameObject guardSlab5;
	public GameObject guardSlab6;
	public GameObject guardSlab7;
	public GameObject guardSlab8;
	public GameObject guardSlab9;
	
	public GameObject priestSlab1;
	public GameObject priestSlab2;
	public GameObject priestSlab3;
	public GameObject priestSlab4;
	public GameObject priestSlab5;
	public GameObject priestSlab6;
	public GameObject priestSlab7;
	public GameObject priestSlab8;
	public GameObject priestSlab9;
	public GameObject priestSlab10;
	public GameObject priestSlab11;
	public GameObject priestSlab12;
	public GameObject priestSlab13;
	public GameObject priestSlab14;
	public GameObject priestSlab15;
	public GameObject priestSlab16;
	public GameObject priestSlab17;

	public GameObject kingSlab1;
	public GameObject kingSlab2;
	public GameObject kingSlab3;
	public GameObject kingSlab4;
	public GameObject kingSlab5;
	public GameObject kingSlab6;
	public GameObject kingSlab7;
	public GameObject kingSlab8;
	public GameObject kingSlab9;
	public GameObject kingSlab10;
	public GameObject kingSlab11;
	public GameObject kingSlab12;
	public GameObject kingSlab13;
	public GameObject kingSlab14;
	public GameObject kingSlab15;
	public GameObject kingSlab16;
	public GameObject kingSlab17;
	public GameObject kingSlab18;
	public GameObject kingSlab19;
	public GameObject kingSlab20;
	public GameObject kingSlab21;
	public GameObject kingSlab22;
	public GameObject kingSlab23;
	public GameObject kingSlab24;
	public GameObject kingSlab25;

	/// <summary>
	/// Board squares, read only for their localPosition as move targets.
	/// </summary>
	public Transform A5;
	public Transform A4;
	public Transform A3;
	public Transform A2;
	public Transform A1;
	public Transform B5;
	public Transform B4;
	public Transform B3;
	public Transform B2;
	public Transform B1;
	public Transform C5;
	public Transform C4;
	public Transform C3;
	public Transform C2;
	public Transform C1;
	public Transform D5;
	public Transform D4;
	public Transform D3;
	public Transform D2;
	public Transform D1;
	public Transform E5;
	public Transform E4;
	public Transform E3;
	public Transform E2;
	public Transform E1;
	
	/// <summary>
	/// Capture destinations. Steps 10 and 11 fill redGrave1 to redGrave5 in order, and goldGrave1
	/// and goldGrave2.
	/// </summary>
	public Transform goldGrave1;
	public Transform goldGrave2;
	public Transform goldGrave3;
	public Transform goldGrave4;
	public Transform goldGrave5;
	public Transform redGrave1;
	public Transform redGrave2;
	public Transform redGrave3;
	public Transform redGrave4;
	public Transform redGrave5;

	/// <summary>
	/// Two panels that take turns showing tutorial text; CycleMarquee slides one out while the
	/// other slides in.
	/// </summary>
	public RectTransform firstMarquee;
	public RectTransform secondMarquee;
	/// <summary>
	/// Continue line, moved between y 40, 53 and 42 depending on the step.
	/// </summary>
	public RectTransform rectTransContinueLine;

	public TextMeshProUGUI textFirstMarquee;
	public TextMeshProUGUI textSecondMarquee;
	public TextMeshProUGUI textContinue;
	public TextMeshProUGUI textOrbit;
	public TextMeshProUGUI labelMainMenu;

	public Camera titlesCamera;

	/// <summary>
	/// Skybox material whose _Rotation follows the board's yaw in Update.
	/// </summary>
	public Material sky;

	/// <summary>
	/// Zero before the first click; NextStep raises it to 1 and on up to 13.
	/// </summary>
	public int tutorialStep;

	/// <summary>
	/// Blocks click advancement when true. It is public and never set inside this class.
	/// </summary>
	public bool mouseOverGUI;
	/// <summary>
	/// True from the start of NextStep until ReadyForInput. While it is true, Update ignores
	/// clicks.
	/// </summary>
	public bool tweening;

	/// <summary>
	/// Piece timing: a 0.3 s lift or drop, a 0.34 s hold between them, a lift of 0.18 and a tilt of
	/// 10 degrees. pieceDelay is a scratch value reused for each scheduled move.
	/// </summary>
	float pieceSpeed = 0.3f;
	float moveWaitTime = 0.34f;
	float pieceLiftDistance = 0.18f;
	float pieceLiftAngle = 10f;
	float pieceDelay = 0f;

	/// <summary>
	/// Slab timing: first delay, fall time and stagger per slab. Step 9 overwrites these with
	/// faster values that then stay in the fields.
	/// </summary>
	float slabDelay = 0.14f;
	float slabSpeed = 0.38f;
	float slabDelayOffset = 0.06f;

	/// <summary>
	/// Marquee slide time and the wait before the incoming panel starts. The slide time is also the
	/// base unit for step timings: four slides, 2.0 s, pass before piece moves begin.
	/// </summary>
	float marqueeSpeed = 0.5f;
	float marqueeDelay = 0.2f;
	/// <summary>
	/// True while the first panel is the one on screen.
	/// </summary>
	bool firstMarqueeOut = true;

	/// <summary>
	/// Computed once in Awake from the screen size, so a later resize does not change it.
	/// </summary>
	float marqueePushDistance;
	Vector2 marqueePushDestination;

	/// <summary>
	/// Registers the singleton and sets the opening state of the scene. It reads Globals,
	/// QualityToggleManager, PieceStyleManager, BoomboxManager and SettingsManager through their
	/// instance fields, so each must already be set when this wakes, or Awake throws part way
	/// through.
	/// </summary>
	void Awake () {
		instance = this;
		Globals.instance.currentScene = "3 Tutorial";

		// Save compute by disabling hidden boards
		guardSlab1.SetActive(false);
		guardSlab2.SetActive(false);
		guardSlab3.SetActive(false);
		guardSlab4.SetActive(false);
		guardSlab5.SetActive(false);
		guardSlab6.SetActive(false);
		guardSlab7.SetActive(false);
		guardSlab8.SetActive(false);
		guardSlab9.SetActive(false);

		priestSlab1.SetActive(false);
		priestSlab2.SetActive(false);
		priestSlab3.SetActive(false);
		priestSlab4.SetActive(false);
		priestSlab5.SetActive(false);
		priestSlab6.SetActive(false);
		priestSlab7.SetActive(false);
		priestSlab8.SetActive(false);
		priestSlab9.SetActive(false);
		priestSlab10.SetActive(false);
		priestSlab11.SetActive(false);
		priestSlab12.SetActive(false);
		priestSlab13.SetActive(false);
		priestSlab14.SetActive(false);
		priestSlab15.SetActive(false);
		priestSlab16.SetActive(false);
		priestSlab17.SetActive(false);

		kingSlab1.SetActive(false);
		kingSlab2.SetActive(false);
		kingSlab3.SetActive(false);
		kingSlab4.SetActive(false);
		kingSlab5.SetActive(false);
		kingSlab6.SetActive(false);
		kingSlab7.SetActive(false);
		kingSlab8.SetActive(false);
		kingSlab9.SetActive(false);
		kingSlab10.SetActive(false);
		kingSlab11.SetActive(false);
		kingSlab12.SetActive(false);
		kingSlab13.SetActive(false);
		kingSlab14.SetActive(false);
		kingSlab15.SetActive(false);
		kingSlab16.SetActive(false);
		kingSlab17.SetActive(false);
		kingSlab18.SetActive(false);
		kingSlab19.SetActive(false);
		kingSlab20.SetActive(false);
		kingSlab21.SetActive(false);
		kingSlab22.SetActive(false);
		kingSlab23.SetActive(false);
		kingSlab24.SetActive(false);
		kingSlab25.SetActive(false);

		// The three piece rigs start inactive. Steps 4, 6 and 8 each switch one on just before
		// sliding it in.
		guardDisplay.SetActive(false);
		priestDisplay.SetActive(false);
		kingDisplay.SetActive(false);

		// Off-screen parking offset for the marquees. It is the screen width, plus 100 when the
		// aspect ratio is under 1.4. For example, 1920x1080 gives 1.78 and a distance of 1920,
		// while 1024x768 gives 1.33 and 1124.
		marqueePushDistance = Screen.width;
		if ((float)Screen.width / Screen.height < 1.4) {
			marqueePushDistance += 100f;
		}
		// The parking spot keeps the second panel's current y. ResetMarqueePosition later reuses
		// this same vector for both panels, so both end up on that y once parked. The second panel
		// starts here, off to the right, so the first CycleMarquee can slide it in.
		marqueePushDestination = new Vector2(marqueePushDistance, secondMarquee.anchoredPosition.y);
		secondMarquee.anchoredPosition = marqueePushDestination;

		// Forces high quality for the tutorial. The call runs only when quality was low, and the
		// flag is set before the toggle call.
		if (Globals.instance.qualityHigh == false) {
			Globals.instance.qualityHigh = true;
			QualityToggleManager.instance.ToggleQuality(true);
		}

		// With swapped colours, the piece style manager is told to update its type value and cycle
		// its piece type. ReadyForInput reads the same flag to pick the red cursor instead of
		// gold.
		if (Globals.instance.swapColours == true) {
			PieceStyleManager.instance.UpdateTypeValue(false);
			PieceStyleManager.instance.CyclePieceType(true);
		}
		BoomboxManager.instance.PlaySong("Tutorial");

		// Attaches a TutorialMouseoverManager to the settings button. LeaveTutorial destroys this
		// same component when the scene ends through it.
		SettingsManager.instance.buttonSettings.gameObject.AddComponent<TutorialMouseoverManager>();

		// Only ever switches the titles camera on. When titlesOn is false, the camera keeps the
		// enabled state the scene gave it.
		if (Globals.instance.titlesOn == true) {
			titlesCamera.enabled = true;
		}
	}

	/// <summary>
	/// Runs after the scene's Awake calls, so the text refresh and the fade-in see the state Awake
	/// prepared.
	/// </summary>
	void Start () {
		TranslationManager.instance.UpdateSceneTexts();
		SceneTransitionManager.instance.FadeIn();
	}

	void Update () {
		// A left-button release advances only when no step is animating, the GUI flag is clear and
		// the settings panel is closed. NextStep sets tweening at once, so one release advances at
		// most one step. After step 13 tweening is never cleared, so further clicks do nothing.
		if (Input.GetMouseButtonUp(0) && tweening == false && mouseOverGUI == false && SettingsManager.instance.settingsOut == false) {
			NextStep();
		}

		// Turns the skybox opposite to the board's yaw while the board is shown: a yaw of 30
		// degrees gives a sky rotation of 330. The null check covers the board after step 12
		// destroys it.
		if (boardDisplay != null && boardDisplay.activeInHierarchy == true) {
			sky.SetFloat("_Rotation", 360 - boardDisplay.transform.localEulerAngles.y);
		}
	}

	/// <summary>
	/// Advances one step and starts its animations. Every case except 13 must reach ReadyForInput,
	/// the only place tweening is cleared; without that call the tutorial would accept no more
	/// clicks.
	/// </summary>
	void NextStep () {
		// The silver cursor marks the busy state; ReadyForInput sets it back to gold or red.
		CursorManager.instance.ChangeCursor("silver");

		tweening = true;
		clickToContinue.SetActive(false);
		// The step number is raised before the switch, so the first accepted click runs case 1.
		tutorialStep++;

		switch (tutorialStep) {
		case 1:
			textSecondMarquee.text = Globals.instance.textTutorialLine1;
			CycleMarquee();
			// Control returns after 1.0 s. The incoming panel finishes at 0.2 s delay plus 0.5 s
			// slide, 0.7 s, so the prompt returns 0.3 s after the text settles.
			LeanTween.delayedCall(marqueeSpeed * 2, () => {
				ReadyForInput();
			});
			break;
		case 2:
			// Step 2 is the first write to the first panel, and the font size of 64 set here stays
			// for its later uses.
			textFirstMarquee.fontSize = 64;
			textFirstMarquee.text = Globals.instance.textTutorialLine2;
			CycleMarquee();
			LeanTween.delayedCall(marqueeSpeed * 2, () => {
				ReadyForInput();
			});
			break;
		case 3:
			textSecondMarquee.text = Globals.instance.textTutorialLine3;
			CycleMarquee();

			// Move Gold Priest Right
			pieceDelay = marqueeSpeed * 4f;
			// Piece moves start at 2.0 s, after the marquee exchange has ended at 0.7 s. Each move
			// is a 0.3 s lift and a 0.34 s hold, so the drop starts 0.64 s after the lift, and the
			// next lift comes another 0.64 s later.
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// The lift raises local y to 0.18 and tilts the piece 10 degrees about x. easeOutBack
			// overshoots a little before it settles.
			LeanTween.moveLocalY(goldPriestRight, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldPriestRight, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + pieceSpeed + moveWaitTime;
			// The set-down sound fires 0.01 s ahead of the drop, here at 2.63 s for a drop that
			// starts at 2.64 s.
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldPriestRight, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			// moveLocal writes the square's localPosition, y included, into the piece's local
			// position, so the piece also comes down from its 0.18 lift. The target is only right
			// when piece and square positions share one local space.
			LeanTween.moveLocal(goldPriestRight, D3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Red Priest
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 2f) + (moveWaitTime * 2f);
			// Second move: red priest right lifts at 3.28 s and drops onto B3 at 3.92 s.
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			LeanTween.moveLocalY(redPriestRight, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(redPriestRight, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 3f) + (moveWaitTime * 3f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(redPriestRight, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redPriestRight, B3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Gold Guard Left
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 4f) + (moveWaitTime * 4f);
			// Third move: gold guard left lifts at 4.56 s and drops onto B2 at 5.20 s.
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			LeanTween.moveLocalY(goldGuardLeft, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldGuardLeft, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 5f) + (moveWaitTime * 5f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldGuardLeft, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldGuardLeft, B2.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Red Guard Right
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 6f) + (moveWaitTime * 6f);
			// Fourth move: red guard right lifts at 5.84 s and drops onto B4 at 6.48 s.
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			LeanTween.moveLocalY(redGuardRight, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(redGuardRight, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 7f) + (moveWaitTime * 7f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(redGuardRight, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			// The last drop ends at 6.48 + 0.3 = 6.78 s. Its completion is the only one in this
			// step that returns control.
			LeanTween.moveLocal(redGuardRight, B4.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 4:
			// Hides the orbit hint and sets the continue line to y 40 while the board is away.
			// ReadyForInput raises the line to 53 and shows the hint again only on step 10.
			holdToOrbit.SetActive(false);
			rectTransContinueLine.anchoredPosition = new Vector3(0f, 40f, 0f);

			textFirstMarquee.text = Globals.instance.textTutorialLine4;
			CycleMarquee();
			
			guardDisplay.SetActive(true);
			// The board slides out to x -16 in 0.4 s. ResetBoardPosition then parks it at local x
			// 16 and deactivates it, so step 10 can bring it back in from the right.
			LeanTween.moveX(boardDisplay, -16f, 0.4f).setEase(LeanTweenType.easeInCirc).setOnComplete(() => {
				ResetBoardPosition();
			});
			// The guard rig starts 0.2 s later and lands at 0.7 s, together with the marquee, and
			// that completion returns control.
			LeanTween.moveX(guardDisplay, 0f, marqueeSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(0.2f).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 5:
			textSecondMarquee.text = Globals.instance.textTutorialLine5;
			CycleMarquee();

			// During the marquee exchange, this slides guardDisplay2 out to x -14, turns the rig
			// 26.6 degrees about y, and moves guardDisplay1 to local (0, 0, 0.4).
			LeanTween.moveX(guardDisplay2, -14f, marqueeSpeed).setEase(LeanTweenType.easeInCirc);
			LeanTween.rotateY(guardDisplay, 26.6f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc);
			LeanTween.moveLocal(guardDisplay1, new Vector3(0f, 0f, 0.4f), marqueeSpeed).setEase(LeanTweenType.easeInOutCirc);

			// Slabs are switched on just before their tweens move them to local y 0 from wherever
			// the scene placed them.
			guardSlab1.SetActive(true);
			guardSlab2.SetActive(true);
			guardSlab3.SetActive(true);
			guardSlab4.SetActive(true);
			guardSlab5.SetActive(true);
			guardSlab6.SetActive(true);
			guardSlab7.SetActive(true);
			guardSlab8.SetActive(true);
			guardSlab9.SetActive(true);

			// One slab sound per slab, at the same delays as the tweens below: 0.14 s, then one
			// every 0.06 s, so the ninth starts at 0.14 + 8 * 0.06 = 0.62 s.
			LeanTween.delayedCall(slabDelay, () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + slabDelayOffset, () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 2), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 3), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 4), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 5), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 6), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 7), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 8), () => {
				PlaySlabSound();
			});

			LeanTween.moveLocalY(guardSlab1, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay);
			LeanTween.moveLocalY(guardSlab2, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + slabDelayOffset);
			LeanTween.moveLocalY(guardSlab3, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 2));
			LeanTween.moveLocalY(guardSlab4, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 3));
			LeanTween.moveLocalY(guardSlab5, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 4));
			LeanTween.moveLocalY(guardSlab6, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 5));
			LeanTween.moveLocalY(guardSlab7, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 6));
			LeanTween.moveLocalY(guardSlab8, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 7));
			// The ninth slab lands at 0.62 + 0.38 = 1.00 s, and its completion returns control.
			LeanTween.moveLocalY(guardSlab9, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 8)).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 6:
			textFirstMarquee.text = Globals.instance.textTutorialLine6;
			CycleMarquee();

			priestDisplay.SetActive(true);
			// guardDisplay1 leaves in 0.5 s, and its completion calls KillDisplay, which destroys
			// guardDisplay because tutorialStep is still 6. Clicks stay blocked until the priest
			// rig lands at 0.7 s.
			LeanTween.moveX(guardDisplay1, -16f, marqueeSpeed).setEase(LeanTweenType.easeInCirc).setOnComplete(() => {
				KillDisplay();
			});
			LeanTween.moveX(priestDisplay, 0f, marqueeSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(0.2f).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 7:
			textSecondMarquee.text = Globals.instance.textTutorialLine7;
			CycleMarquee();
			
			// Same rig movement as step 5, but priestDisplay1 goes to local (0, -0.1, 1.2).
			LeanTween.moveX(priestDisplay2, -14f, marqueeSpeed).setEase(LeanTweenType.easeInCirc);
			LeanTween.rotateY(priestDisplay, 26.6f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc);
			LeanTween.moveLocal(priestDisplay1, new Vector3(0f, -0.1f, 1.2f), marqueeSpeed).setEase(LeanTweenType.easeInOutCirc);
			
			priestSlab1.SetActive(true);
			priestSlab2.SetActive(true);
			priestSlab3.SetActive(true);
			priestSlab4.SetActive(true);
			priestSlab5.SetActive(true);
			priestSlab6.SetActive(true);
			priestSlab7.SetActive(true);
			priestSlab8.SetActive(true);
			priestSlab9.SetActive(true);
			priestSlab10.SetActive(true);
			priestSlab11.SetActive(true);
			priestSlab12.SetActive(true);
			priestSlab13.SetActive(true);
			priestSlab14.SetActive(true);
			priestSlab15.SetActive(true);
			priestSlab16.SetActive(true);
			priestSlab17.SetActive(true);

			// These equal the fields' starting values, so the priest slabs fall with the guard
			// slabs' rhythm. With 17 slabs, the last one starts at 0.14 + 16 * 0.06 = 1.10 s.
			slabSpeed = 0.38f;
			slabDelay = 0.14f;
			slabDelayOffset = 0.06f;

			LeanTween.delayedCall(slabDelay, () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + slabDelayOffset, () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 2), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 3), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 4), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 5), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 6), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 7), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 8), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 9), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 10), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 11), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 12), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 13), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 14), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 15), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 16), () => {
				PlaySlabSound();
			});

			LeanTween.moveLocalY(priestSlab1, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay);
			LeanTween.moveLocalY(priestSlab2, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + slabDelayOffset);
			LeanTween.moveLocalY(priestSlab3, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 2));
			LeanTween.moveLocalY(priestSlab4, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 3));
			LeanTween.moveLocalY(priestSlab5, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 4));
			LeanTween.moveLocalY(priestSlab6, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 5));
			LeanTween.moveLocalY(priestSlab7, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 6));
			LeanTween.moveLocalY(priestSlab8, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 7));
			LeanTween.moveLocalY(priestSlab9, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 8));
			LeanTween.moveLocalY(priestSlab10, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 9));
			LeanTween.moveLocalY(priestSlab11, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 10));
			LeanTween.moveLocalY(priestSlab12, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 11));
			LeanTween.moveLocalY(priestSlab13, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 12));
			LeanTween.moveLocalY(priestSlab14, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 13));
			LeanTween.moveLocalY(priestSlab15, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 14));
			LeanTween.moveLocalY(priestSlab16, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 15));
			// The last priest slab lands at 1.10 + 0.38 = 1.48 s and returns control.
			LeanTween.moveLocalY(priestSlab17, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 16)).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 8:
			textFirstMarquee.text = Globals.instance.textTutorialLine8;
			CycleMarquee();

			kingDisplay.SetActive(true);
			// Same hand-off as step 6: with tutorialStep at 8, KillDisplay destroys priestDisplay.
			// The outgoing part stops at x -14 rather than -16.
			LeanTween.moveX(priestDisplay1, -14f, marqueeSpeed).setEase(LeanTweenType.easeInCirc).setOnComplete(() => {
				KillDisplay();
			});
			LeanTween.moveX(kingDisplay, 0f, marqueeSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(0.2f).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 9:
			textSecondMarquee.text = Globals.instance.textTutorialLine9;
			CycleMarquee();
			
			// kingDisplay1 goes to local (0, -0.5, 3), farther back than the guard and priest
			// parts.
			LeanTween.moveX(kingDisplay2, -14f, marqueeSpeed).setEase(LeanTweenType.easeInCirc);
			LeanTween.rotateY(kingDisplay, 26.6f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc);
			LeanTween.moveLocal(kingDisplay1, new Vector3(0f, -0.5f, 3f), marqueeSpeed).setEase(LeanTweenType.easeInOutCirc);
			
			kingSlab1.SetActive(true);
			kingSlab2.SetActive(true);
			kingSlab3.SetActive(true);
			kingSlab4.SetActive(true);
			kingSlab5.SetActive(true);
			kingSlab6.SetActive(true);
			kingSlab7.SetActive(true);
			kingSlab8.SetActive(true);
			kingSlab9.SetActive(true);
			kingSlab10.SetActive(true);
			kingSlab11.SetActive(true);
			kingSlab12.SetActive(true);
			kingSlab13.SetActive(true);
			kingSlab14.SetActive(true);
			kingSlab15.SetActive(true);
			kingSlab16.SetActive(true);
			kingSlab17.SetActive(true);
			kingSlab18.SetActive(true);
			kingSlab19.SetActive(true);
			kingSlab20.SetActive(true);
			kingSlab21.SetActive(true);
			kingSlab22.SetActive(true);
			kingSlab23.SetActive(true);
			kingSlab24.SetActive(true);
			kingSlab25.SetActive(true);

			// A faster rhythm for the 25 king slabs. The last one starts at 0.10 + 24 * 0.04 =
			// 1.06 s.
			slabSpeed = 0.30f;
			slabDelay = 0.10f;
			slabDelayOffset = 0.04f;

			LeanTween.delayedCall(slabDelay, () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + slabDelayOffset, () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 2), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 3), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 4), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 5), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 6), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 7), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 8), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 9), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 10), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 11), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 12), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 13), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 14), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 15), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 16), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 17), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 18), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 19), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 20), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 21), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 22), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 23), () => {
				PlaySlabSound();
			});
			LeanTween.delayedCall(slabDelay + (slabDelayOffset * 24), () => {
				PlaySlabSound();
			});

			LeanTween.moveLocalY(kingSlab1, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay);
			LeanTween.moveLocalY(kingSlab2, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + slabDelayOffset);
			LeanTween.moveLocalY(kingSlab3, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 2));
			LeanTween.moveLocalY(kingSlab4, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 3));
			LeanTween.moveLocalY(kingSlab5, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 4));
			LeanTween.moveLocalY(kingSlab6, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 5));
			LeanTween.moveLocalY(kingSlab7, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 6));
			LeanTween.moveLocalY(kingSlab8, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 7));
			LeanTween.moveLocalY(kingSlab9, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 8));
			LeanTween.moveLocalY(kingSlab10, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 9));
			LeanTween.moveLocalY(kingSlab11, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 10));
			LeanTween.moveLocalY(kingSlab12, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 11));
			LeanTween.moveLocalY(kingSlab13, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 12));
			LeanTween.moveLocalY(kingSlab14, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 13));
			LeanTween.moveLocalY(kingSlab15, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 14));
			LeanTween.moveLocalY(kingSlab16, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 15));
			LeanTween.moveLocalY(kingSlab17, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 16));
			LeanTween.moveLocalY(kingSlab18, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 17));
			LeanTween.moveLocalY(kingSlab19, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 18));
			LeanTween.moveLocalY(kingSlab20, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 19));
			LeanTween.moveLocalY(kingSlab21, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 20));
			LeanTween.moveLocalY(kingSlab22, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 21));
			LeanTween.moveLocalY(kingSlab23, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 22));
			LeanTween.moveLocalY(kingSlab24, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 23));
			// The last king slab lands at 1.06 + 0.30 = 1.36 s and returns control.
			LeanTween.moveLocalY(kingSlab25, 0f, slabSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(slabDelay + (slabDelayOffset * 24)).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 10:
			textFirstMarquee.text = Globals.instance.textTutorialLine10;
			CycleMarquee();
			
			// The board, parked at local x 16 by ResetBoardPosition in step 4, is reactivated and
			// slides to x 0 after 0.26 s.
			boardDisplay.SetActive(true);
			// This exit's completion destroys kingDisplay through KillDisplay. Control does not
			// return until the last capture, so tutorialStep is still 10 when it runs.
			LeanTween.moveX(kingDisplay1, -14f, marqueeSpeed).setEase(LeanTweenType.easeInCirc).setOnComplete(() => {
				KillDisplay();
			});
			LeanTween.moveX(boardDisplay, 0f, marqueeSpeed).setEase(LeanTweenType.easeOutCirc).setDelay(0.26f);
			
			// Move Gold Guard Left
			pieceDelay = marqueeSpeed * 4f;
			// Captures use the same 0.64 s rhythm from 2.0 s as step 3. Gold guard left lifts at
			// 2.0 s and drops onto B3 at 2.64 s.
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			LeanTween.moveLocalY(goldGuardLeft, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldGuardLeft, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + pieceSpeed + moveWaitTime;
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldGuardLeft, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldGuardLeft, B3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			// As the capturer drops, red priest right, on B3 since step 3, turns to a yaw of 270
			// and flies to redGrave1 over 0.6 s, twice the drop time. It is still leaving when the
			// capturer lands at 2.94 s.
			LeanTween.rotateLocal(redPriestRight, new Vector3(0f, 270f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redPriestRight, redGrave1.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);

			// Move Red Guard
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 2f) + (moveWaitTime * 2f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Red guard right, on B4 since step 3, lifts at 3.28 s and drops onto B3 at 3.92 s.
			LeanTween.moveLocalY(redGuardRight, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(redGuardRight, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 3f) + (moveWaitTime * 3f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(redGuardRight, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redGuardRight, B3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			// The gold guard it captures turns to a yaw of 90, the opposite of the red captures'
			// 270, and goes to goldGrave1.
			LeanTween.rotateLocal(goldGuardLeft, new Vector3(0f, 90f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldGuardLeft, goldGrave1.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);

			// Move Gold Priest
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 4f) + (moveWaitTime * 4f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Gold priest right, on D3 since step 3, lifts at 4.56 s, drops onto B3 at 5.20 s and
			// sends red guard right to redGrave2.
			LeanTween.moveLocalY(goldPriestRight, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldPriestRight, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 5f) + (moveWaitTime * 5f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldPriestRight, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldPriestRight, B3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.rotateLocal(redGuardRight, new Vector3(0f, 270f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redGuardRight, redGrave2.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);

			// Move Red Priest Left
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 6f) + (moveWaitTime * 6f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Red priest left lifts at 5.84 s and drops onto B3 at 6.48 s, capturing gold priest
			// right into goldGrave2.
			LeanTween.moveLocalY(redPriestLeft, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(redPriestLeft, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 7f) + (moveWaitTime * 7f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(redPriestLeft, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redPriestLeft, B3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.rotateLocal(goldPriestRight, new Vector3(0f, 90f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			// The step ends when that 0.6 s flight finishes at 6.48 + 0.6 = 7.08 s, after the
			// capturer's own 0.3 s drop, so this completion returns control.
			LeanTween.moveLocal(goldPriestRight, goldGrave2.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 11:
			// Five more moves on the same rhythm, the last drop starting at 7.76 s.
			textSecondMarquee.text = Globals.instance.textTutorialLine11;
			CycleMarquee();
			
			// Move Gold Priest Left
			pieceDelay = marqueeSpeed * 4f;
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Gold priest left lifts at 2.0 s and takes B3 at 2.64 s, sending red priest left,
			// which landed there in step 10, to redGrave3.
			LeanTween.moveLocalY(goldPriestLeft, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldPriestLeft, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + pieceSpeed + moveWaitTime;
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldPriestLeft, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldPriestLeft, B3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.rotateLocal(redPriestLeft, new Vector3(0f, 270f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redPriestLeft, redGrave3.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Red King
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 2f) + (moveWaitTime * 2f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Red king lifts at 3.28 s and moves to E3 at 3.92 s, capturing nothing.
			LeanTween.moveLocalY(redKing, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(redKing, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 3f) + (moveWaitTime * 3f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(redKing, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redKing, E3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Gold King
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 4f) + (moveWaitTime * 4f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Gold king lifts at 4.56 s and takes E3 at 5.20 s; the red king goes to redGrave4.
			LeanTween.moveLocalY(goldKing, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldKing, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 5f) + (moveWaitTime * 5f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldKing, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldKing, E3.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.rotateLocal(redKing, new Vector3(0f, 270f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redKing, redGrave4.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Red Guard Left
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 6f) + (moveWaitTime * 6f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Red guard left lifts at 5.84 s and moves to D5 at 6.48 s.
			LeanTween.moveLocalY(redGuardLeft, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(redGuardLeft, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 7f) + (moveWaitTime * 7f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(redGuardLeft, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redGuardLeft, D5.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			
			// Move Gold Priest Left
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 8f) + (moveWaitTime * 8f);
			LeanTween.delayedCall(pieceDelay, () => {
				PlayPickUpSound();
			});
			// Gold priest left moves again, from B3: it lifts at 7.12 s and takes D5 at 7.76 s,
			// and the red guard there goes to redGrave5.
			LeanTween.moveLocalY(goldPriestLeft, pieceLiftDistance, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			LeanTween.rotateX(goldPriestLeft, pieceLiftAngle, pieceSpeed).setEase(LeanTweenType.easeOutBack).setDelay(pieceDelay);
			
			pieceDelay = (marqueeSpeed * 4f) + (pieceSpeed * 9f) + (moveWaitTime * 9f);
			LeanTween.delayedCall(pieceDelay - 0.01f, () => {
				PlaySetDownSound();
			});
			LeanTween.rotateX(goldPriestLeft, 0f, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(goldPriestLeft, D5.localPosition, pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			// Its 0.6 s flight ends at 7.76 + 0.6 = 8.36 s, after the set-down, so it hands control
			// back.
			LeanTween.rotateLocal(redGuardLeft, new Vector3(0f, 270f, 0f), pieceSpeed).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay);
			LeanTween.moveLocal(redGuardLeft, redGrave5.localPosition, pieceSpeed * 2f).setEase(LeanTweenType.easeInOutCirc).setDelay(pieceDelay).setOnComplete(() => {
				ReadyForInput();
			});
			break;
		case 12:
			// The orbit hint is destroyed here; ReadyForInput touches it only on step 10, and
			// checks it for null first.
			Destroy(holdToOrbit);

			// The trophy is earned as the final text step starts, before the click that leaves.
			SocialManager.instance.EarnTrophy("tutorial");

			textFirstMarquee.text = Globals.instance.textTutorialLine12;
			// The text's local y and z are set to 0 before the first panel slides in with it.
			textFirstMarquee.transform.localPosition = new Vector3(textFirstMarquee.transform.localPosition.x, 0f, 0f);
			CycleMarquee();
			// The board leaves in 0.4 s, and its completion destroys it through KillDisplay with
			// tutorialStep at 12. ReadyForInput is queued for the same 0.4 s.
			LeanTween.moveX(boardDisplay, -16f, 0.4f).setEase(LeanTweenType.easeInCirc).setOnComplete(() => {
				KillDisplay();
			});
			LeanTween.delayedCall(0.4f, () => {
				ReadyForInput();
			});
			break;
		case 13:
			// Step 13 leaves tweening true, so no later click reaches NextStep while the scene
			// changes.
			LeaveTutorial();
			break;
		}
	}

	/// <summary>
	/// Completion of the board's exit in step 4. Once the board is inactive, Update stops turning
	/// the sky until step 10 reactivates it.
	/// </summary>
	void ResetBoardPosition () {
		boardDisplay.transform.localPosition = new Vector3(16f, 0f, 0f);
		boardDisplay.SetActive(false);
	}

	/// <summary>
	/// Puts the ten pieces on their start squares. Gold sits on local z -2 at x -2 to 2 with yaw 0,
	/// and red sits on z 2 with yaw 180, mirrored in x so redGuardLeft is at x 2 and redGuardRight
	/// at x -2.
	/// </summary>
	void ResetBoardPieces () {
		goldGuardLeft.transform.localPosition = new Vector3(-2f, 0f, -2f);
		goldGuardLeft.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		goldPriestLeft.transform.localPosition = new Vector3(-1f, 0f, -2f);
		goldPriestLeft.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		goldKing.transform.localPosition = new Vector3(0f, 0f, -2f);
		goldKing.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		goldPriestRight.transform.localPosition = new Vector3(1f, 0f, -2f);
		goldPriestRight.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		goldGuardRight.transform.localPosition = new Vector3(2f, 0f, -2f);
		goldGuardRight.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		redGuardLeft.transform.localPosition = new Vector3(2f, 0f, 2f);
		redGuardLeft.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

		redPriestLeft.transform.localPosition = new Vector3(1f, 0f, 2f);
		redPriestLeft.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

		redKing.transform.localPosition = new Vector3(0f, 0f, 2f);
		redKing.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

		redPriestRight.transform.localPosition = new Vector3(-1f, 0f, 2f);
		redPriestRight.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

		redGuardRight.transform.localPosition = new Vector3(-2f, 0f, 2f);
		redGuardRight.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
	}

	/// <summary>
	/// Swaps the panels. The one on screen slides left to minus the push distance in 0.5 s, while
	/// the parked one slides to x 0 after 0.2 s and lands at 0.7 s. Callers set the incoming text
	/// first. firstMarqueeOut flips only on landing, so a second call before 0.7 s would pick the
	/// same two panels.
	/// </summary>
	void CycleMarquee () {
		PASystemManager.instance.PlaySound("tutorialSwish");
		RectTransform marqueeOut = firstMarquee;
		RectTransform marqueeIn = secondMarquee;
		if (firstMarqueeOut == false) {
			marqueeOut = secondMarquee;
			marqueeIn = firstMarquee;
		}
		LeanTween.moveX(marqueeOut, -marqueePushDistance, marqueeSpeed).setEase(LeanTweenType.easeOutCirc);
		LeanTween.moveX(marqueeIn, 0f, marqueeSpeed).setEase(LeanTweenType.easeInOutCubic).setDelay(marqueeDelay).setOnComplete(() => {
			ResetMarqueePosition();
		});
	}

	/// <summary>
	/// Flips which panel counts as showing and parks the one that just left at the right-hand spot.
	/// Trace: the flag starts true; after step 1 it is false and the first panel, now off left,
	/// moves to the right; after step 2 it is true again and the second panel is parked.
	/// </summary>
	void ResetMarqueePosition () {
		firstMarqueeOut = !firstMarqueeOut;
		if (firstMarqueeOut == false) {
			firstMarquee.anchoredPosition = marqueePushDestination;
		}
		else {
			secondMarquee.anchoredPosition = marqueePushDestination;
		}
	}

	/// <summary>
	/// Destroys the rig that the current step slid away, chosen by tutorialStep when the exit tween
	/// completes; any other value destroys nothing. In steps 6, 8 and 10 each exit finishes before
	/// that step takes clicks again, and in step 12 at the same 0.4 s as ReadyForInput.
	/// </summary>
	void KillDisplay () {
		switch (tutorialStep) {
		case 6:
			Destroy(guardDisplay);
			break;
		case 8:
			Destroy(priestDisplay);
			break;
		case 10:
			Destroy(kingDisplay);
			break;
		case 12:
			Destroy(boardDisplay);
			break;
		}
	}

	/// <summary>
	/// Each of these three wrappers plays one named clip; NextStep times them with delayed calls
	/// that match the tweens.
	/// </summary>
	void PlayPickUpSound () {
		PASystemManager.instance.PlaySound("piecePickUp");
	}

	void PlaySetDownSound () {
		PASystemManager.instance.PlaySound("pieceSetDown");
	}

	void PlaySlabSound () {
		PASystemManager.instance.PlaySound("tutorialSlab");
	}

	/// <summary>
	/// Ends a step: plays the snare, shows the prompt and clears tweening so Update takes the next
	/// click. Each case of NextStep except 13 reaches it from its last completion or delayed call.
	/// </summary>
	void ReadyForInput () {
		PASystemManager.instance.PlaySound("tutorialSnare");
		if (clickToContinue != null) {
			clickToContinue.SetActive(true);
		}
		// Only after step 10's captures does the orbit hint appear, with the continue line raised
		// to 53; it was set to 40 in step 4.
		if (tutorialStep == 10 && holdToOrbit != null) {
			rectTransContinueLine.anchoredPosition = new Vector3(0f, 53f, 0f);
			holdToOrbit.SetActive(true);
		}
		// The final step relabels the prompt with the end text and sets the line to 42.
		if (tutorialStep == 12) {
			rectTransContinueLine.anchoredPosition = new Vector3(0f, 42f, 0f);
			textContinue.text = Globals.instance.textTutorialEnd;
		}
		tweening = false;
		// The cursor follows swapColours: gold normally, red when swapped.
		string colour = "gold";
		if (Globals.instance.swapColours == true) {
			colour = "red";
		}
		CursorManager.instance.ChangeCursor(colour);
	}

	/// <summary>
	/// Public, so it can end the tutorial from outside as well as at step 13. cancelAll(false)
	/// stops every LeanTween tween and delayed call, including any this class did not start,
	/// without firing their completions, so no pending ReadyForInput or KillDisplay runs
	/// afterwards.
	/// </summary>
	public void LeaveTutorial () {
		LeanTween.cancelAll(false);

		// Removes the mouseover component that Awake added to the settings button.
		Destroy(SettingsManager.instance.buttonSettings.gameObject.GetComponent<TutorialMouseoverManager>());

		PASystemManager.instance.PlaySound("backDrum");
		// Clears the singleton before the scene change, so instance no longer refers to this
		// manager.
		instance = null;
		SceneTransitionManager.instance.GoToNewScene("2 Main Menu", true);
	}
}
