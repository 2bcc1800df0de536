/*
 * Builds the early scenes' object trees in code: the vanity-card scene with its language and team
 * pickers, the first-load scene and the tutorial board. It also registers each builder with Host
 * under the scene name that scene loads use. Each builder makes inactive roots through Make, adds
 * components, and wires manager fields, either directly or by name through Link. It then lets
 * Host.Fill run on the managers and activates the roots at the end, the scene-management root
 * last. Field names built from strings, such as "button" + language or a square name like "B4",
 * must exist as public fields on the manager, since Link sets them by reflection.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>The first-run scenes and the tutorial, and the registration of every scene's builder.</summary>
public static partial class Scenes
{
	/// <summary>Registers each builder under the scene name the scripts load.</summary>
	public static void RegisterAll()
	{
		// The builders run only when Host invokes these lambdas, not here at registration; each
		// key must match the name passed to a scene load exactly.
		Host.RegisterScene("0 Vanity Cards", () => VanityCards());
		Host.RegisterScene("1 First Load", () => FirstLoad());
		Host.RegisterScene("2 Main Menu", () => MainMenu());
		Host.RegisterScene("3 Tutorial", () => Tutorial());
		Host.RegisterScene("4 New Game Menu", () => NewGameMenu());
		Host.RegisterScene("5 Table", () => Table());
	}

	/// <summary>
	/// "0 Vanity Cards": the four managers the scene clears when it ends (Globals, FileIOManager,
	/// TranslationManager, CursorManager), the cards, the language and team choices and the loading bar.
	/// </summary>
	public static VanityCardsManager VanityCards()
	{
		// Globals and the three managers share one root, so they wake together when that root is
		// activated; the Globals component is kept to hand to the cards manager.
		GameObject globals = Make("GLOBALS Vanity Cards");
		Globals global = globals.AddComponent<Globals>();
		Manager<FileIOManager>(globals);
		Translation(globals);
		Manager<CursorManager>(globals);

		GameObject scene = Make("SCENE MGMT Vanity Cards");
		VanityCardsManager cards = scene.AddComponent<VanityCardsManager>();
		cards.globals = global;
		cards.audioSource = scene.AddComponent<AudioSource>();
		cards.audioSource.clip = Clip("vanityCard");

		GameObject canvas = UI("CANVAS Vanity Cards");
		// Text<T> serves for any component on a rect-transform object, images included, not only
		// for texts.
		cards.imgVanityCard = Text<Image>("IMG SPRITE Vanity Card", canvas);
		cards.rectTransformIMGVanityCard = cards.imgVanityCard.rectTransform;
		cards.labelBoilerplate = Text<TextMeshProUGUI>("TXT LABEL Boilerplate", canvas);
		cards.decalLoading = Text<TextMeshProUGUI>("TXT DECAL Loading", canvas);
		cards.rectTransformMASKLoadingBar = UI("MASK Loading Bar", canvas).GetComponent<RectTransform>();
		// The bar is a child of the mask object; the manager gets both rect transforms separately,
		// and the animator sits on the bar itself.
		Image bar = Text<Image>("IMG ANIM Loading Bar", cards.rectTransformMASKLoadingBar.gameObject);
		cards.rectTransformIMGLoadingBar = bar.rectTransform;
		cards.animator = bar.gameObject.AddComponent<Animator>();
		// Clear until their fades.
		cards.labelBoilerplate.color = cards.decalLoading.color = bar.color = new Color(1f, 1f, 1f, 0f);

		cards.canvasLanguage = UI("CANVAS Language");
		// For each of the ten languages, for example German, this sets buttonGerman, decalGerman
		// and labelGerman on the manager; the decal and label are children of the button's object.
		foreach (string language in Languages)
		{
			Image button = Choice(language, cards.canvasLanguage);
			Link(cards, "button" + language, button);
			Link(cards, "decal" + language, Text<TextMeshProUGUI>("TXT DECAL " + language, button.gameObject));
			Link(cards, "label" + language, Text<TextMeshProUGUI>("TXT LABEL " + language, button.gameObject));
		}

		// The team canvas also carries the looping ambient source and the effects manager; the two
		// ramps and the two particle systems are its children.
		GameObject team = cards.canvasTeamChoice = UI("CANVAS Team Choice");
		cards.teamAmbient = team.AddComponent<AudioSource>();
		cards.teamAmbient.loop = true;
		TeamChoiceFXManager fx = team.AddComponent<TeamChoiceFXManager>();
		fx.bloodRampRT = Text<Image>("IMG RAMP Blood", team).rectTransform;
		fx.goldRampRT = Text<Image>("IMG RAMP Gold", team).rectTransform;
		fx.particleSystemTeamChoiceCourse = Make("PARTICLES Team Choice Course", team).AddComponent<ParticleSystem>();
		fx.particleSystemTeamChoiceFine = Make("PARTICLES Team Choice Fine", team).AddComponent<ParticleSystem>();
		// Choice names these "IMG BTN Blood" and "IMG BTN Gold" and gives their sources clips
		// named "hoverBlood" and "hoverGold".
		cards.buttonBlood = Choice("Blood", team);
		cards.buttonGold = Choice("Gold", team);
		cards.decalBlood = Text<TextMeshProUGUI>("TXT DECAL Blood", team);
		cards.decalGold = Text<TextMeshProUGUI>("TXT DECAL Gold", team);
		// The background canvas is a root of its own and is activated with the other roots below.
		cards.canvasTeamChoiceBG = UI("CANVAS Team Choice BG");
		Host.Fill(cards);
		// The ambient clip is copied from the manager's clipTeamAmbient field only after Host.Fill
		// has run on the manager.
		cards.teamAmbient.clip = cards.clipTeamAmbient;

		// The scene root is switched on in a separate, later call, so the globals, canvases and
		// team objects are already active when the VanityCardsManager's object becomes active.
		Activate(globals, canvas, cards.canvasLanguage, team, cards.canvasTeamChoiceBG);
		Activate(scene);
		// The first card's sound plays on awake.
		cards.audioSource.Play();
		return cards;
	}

	/// <summary>A choice button: its image, the button (off until faded in), its hover sound and hover feedback.</summary>
	static Image Choice(string name, GameObject canvas)
	{
		// Returns the Image, not the Button; callers reach the Button through the image's game
		// object.
		Image button = Text<Image>("IMG BTN " + name, canvas);
		button.gameObject.AddComponent<Button>().interactable = false;
		// Each choice owns its own AudioSource, with a clip named "hover" plus the choice, for
		// example "hoverEnglish".
		button.gameObject.AddComponent<AudioSource>().clip = Clip("hover" + name);
		button.gameObject.AddComponent<MouseoverManager>();
		return button;
	}

	/// <summary>"1 First Load": the permanent objects, the loading card carried over from the vanity cards, and the manager.</summary>
	public static FirstLoadManager FirstLoad()
	{
		// Permanents comes first, because SettingsManager.instance is read below, after the
		// settings object has been built and activated.
		Permanents();
		// These carry the same names as the vanity-card objects, but nothing links them here; only
		// the objects and their components exist.
		GameObject canvas = UI("CANVAS Vanity Cards");
		Text<Image>("IMG SPRITE Vanity Card", canvas);
		Text<TextMeshProUGUI>("TXT DECAL Loading", canvas);
		Text<Image>("IMG ANIM Loading Bar", canvas);
		GameObject scene = Make("SCENE MGMT First Load");
		FirstLoadManager first = scene.AddComponent<FirstLoadManager>();
		// The settings button is off, its shadow clear, until the first load ends.
		first.imgSettingsButton = SettingsManager.instance.buttonSettings;
		first.imgSettingsButton.interactable = false;
		// The shadow is parented under the permanent settings button, not under this scene's
		// canvas.
		first.imgSettingsShadow = Text<Image>("IMG SHADOW Settings", first.imgSettingsButton.gameObject);
		first.imgSettingsShadow.color = new Color(0f, 0f, 0f, 0f);
		Activate(canvas, scene);
		return first;
	}

	/// <summary>
	/// Field names on TutorialManager, in the same index order as the pieces array: gold from left
	/// to right, then red from left to right.
	/// </summary>
	static readonly string[] tutorialPieces = { "goldGuardLeft", "goldPriestLeft", "goldKing", "goldPriestRight", "goldGuardRight", "redGuardLeft", "redPriestLeft", "redKing", "redPriestRight", "redGuardRight" };

	/// <summary>A model: mesh and renderer, with a child renderer for each part (base, hat).</summary>
	static GameObject Model(string name, GameObject parent, params string[] parts)
	{
		// Part children are named after the model plus the part, so Model("Gold King", d, "hat")
		// adds "Gold King hat". The children get renderers but no mesh filters.
		GameObject model = Make(name, parent);
		model.AddComponent<MeshFilter>();
		model.AddComponent<MeshRenderer>();
		foreach (string part in parts) Make(name + " " + part, model).AddComponent<MeshRenderer>();
		return model;
	}

	/// <summary>
	/// "3 Tutorial": the board (squares A1..E5 one unit apart, graves, pieces as ResetBoardPieces
	/// places them), the guard, priest and king displays parked at x 16 with their slabs raised,
	/// the captions, the Main Menu button, camera and lights.
	/// </summary>
	public static TutorialManager Tutorial()
	{
		GameObject scene = Make("SCENE MGMT Tutorial");
		TutorialManager tutorial = scene.AddComponent<TutorialManager>();

		GameObject board = tutorial.boardDisplay = Make("BOARD Tutorial");
		board.AddComponent<TutorialSpinManager>();
		// Square c, r sits at (c − 2, 0, r − 2), which centres the board on the origin: A1 at (−2,
		// 0, −2), C3 at the origin, E5 at (2, 0, 2). Each square's name, such as "B4", is also the
		// TutorialManager field it is linked to.
		for (int c = 0; c < 5; c++)
			for (int r = 0; r < 5; r++)
			{
				GameObject square = Make("ABCDE"[c] + (r + 1).ToString(), board);
				square.transform.localPosition = new Vector3(c - 2f, 0f, r - 2f);
				Link(tutorial, square.name, square.transform);
			}
		// Gold graves run along x −3.5 from z −2 (g 1) to z 2 (g 5). Blood graves mirror them at x
		// 3.5, from z 2 down to z −2, and each is linked as goldGraveN or redGraveN.
		for (int g = 1; g <= 5; g++)
		{
			Transform gold = Make("Gold Grave " + g, board).transform, red = Make("Blood Grave " + g, board).transform;
			gold.localPosition = new Vector3(-3.5f, 0f, g - 3f);
			red.localPosition = new Vector3(3.5f, 0f, 3f - g);
			Link(tutorial, "goldGrave" + g, gold);
			Link(tutorial, "redGrave" + g, red);
		}
		// Indices 2 and 7 are the kings, the only pieces with a hat. Gold i sits at x i − 2 on row
		// 1 (z −2) facing 0°. Red i sits at x 7 − i on row 5 (z 2), turned 180°, so red index 5
		// lands on E5 and index 9 on A5. Objects take their names from the shared pieces array and
		// are linked under tutorialPieces.
		for (int i = 0; i < 10; i++)
		{
			GameObject piece = i == 2 || i == 7 ? Model(pieces[i], board, "base", "hat") : Model(pieces[i], board, "base");
			piece.transform.localPosition = i < 5 ? new Vector3(i - 2f, 0f, -2f) : new Vector3(7f - i, 0f, 2f);
			piece.transform.localEulerAngles = new Vector3(0f, i < 5 ? 0f : 180f, 0f);
			Link(tutorial, tutorialPieces[i], piece);
		}

		// Each kind gets a display holding two models, gold and red, linked as for example
		// kingDisplay1 and kingDisplay2; only the king's models carry a hat child. The slab counts
		// follow kinds in order: 9, 17 and 25.
		string[] kinds = { "Guard", "Priest", "King" };
		int[] slabs = { 9, 17, 25 };
		GameObject[] displays = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			string kind = kinds[k], field = kind.ToLower();
			GameObject display = displays[k] = Make("DISPLAY " + kind);
			display.transform.position = new Vector3(16f, 0f, 0f);
			string[] parts = k == 2 ? new[] { "hat" } : new string[0];
			Link(tutorial, field + "Display", display);
			Link(tutorial, field + "Display1", Model("Gold " + kind, display, parts));
			Link(tutorial, field + "Display2", Model("Red " + kind, display, parts));
			for (int s = 1; s <= slabs[k]; s++)
			{
				GameObject slab = Make("SLAB " + kind + " " + s, display);
				// Slabs fill a five-wide grid at height 4, row by row. With integer division, s 7
				// gives ((6 % 5) − 2, 4, (6 / 5) − 2) = (−1, 4, −1). Twenty-five slabs fill all
				// 5×5 places, while nine fill one row and four places of the next.
				slab.transform.localPosition = new Vector3((s - 1) % 5 - 2f, 4f, (s - 1) / 5 - 2f);
				slab.AddComponent<MeshRenderer>();
				Link(tutorial, field + "Slab" + s, slab);
			}
		}

		GameObject canvas = UI("CANVAS Tutorial");
		// Each caption text is the child of its own marquee rect, and the continue prompt nests
		// under the continue line, so moving a parent rect carries its text with it.
		tutorial.firstMarquee = UI("MARQUEE First", canvas).GetComponent<RectTransform>();
		tutorial.textFirstMarquee = Text<TextMeshProUGUI>("TXT MARQUEE First", tutorial.firstMarquee.gameObject);
		tutorial.secondMarquee = UI("MARQUEE Second", canvas).GetComponent<RectTransform>();
		tutorial.textSecondMarquee = Text<TextMeshProUGUI>("TXT MARQUEE Second", tutorial.secondMarquee.gameObject);
		tutorial.rectTransContinueLine = UI("LINE Continue", canvas).GetComponent<RectTransform>();
		tutorial.clickToContinue = UI("CLICK TO CONTINUE", tutorial.rectTransContinueLine.gameObject);
		tutorial.textContinue = Text<TextMeshProUGUI>("TXT Continue", tutorial.clickToContinue);
		tutorial.holdToOrbit = UI("HOLD TO ORBIT", canvas);
		tutorial.textOrbit = Text<TextMeshProUGUI>("TXT Orbit", tutorial.holdToOrbit);
		// The Main Menu button carries both the generic and the tutorial mouseover components, and
		// its label starts disabled.
		GameObject back = Text<Image>("IMG BTN Main Menu", canvas).gameObject;
		back.AddComponent<Button>();
		back.AddComponent<MouseoverManager>();
		back.AddComponent<TutorialMouseoverManager>();
		tutorial.labelMainMenu = Text<TextMeshProUGUI>("TXT LABEL Main Menu", back);
		tutorial.labelMainMenu.enabled = false;

		GameObject cam = Make("CAMERA Tutorial");
		// The MainCamera tag makes this the camera that Camera.main returns; the titles camera is
		// a disabled child of it.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 6f, -6f);
		cam.AddComponent<Camera>();
		cam.AddComponent<VignetteAndChromaticAberration>();
		cam.AddComponent<Antialiasing>();
		tutorial.titlesCamera = Make("CAMERA Tutorial Titles", cam).AddComponent<Camera>();
		tutorial.titlesCamera.enabled = false;
		GameObject key = Make("LIGHT DIR Key");
		key.AddComponent<Light>();
		GameObject fill = Make("LIGHT DIR Fill");
		fill.AddComponent<Light>();
		Host.Fill(tutorial);

		// Board, canvas, camera and lights go first, then the three displays. The
		// TutorialManager's root goes last, after Host.Fill has run on it.
		Activate(board, canvas, cam, key, fill);
		Activate(displays);
		Activate(scene);
		return tutorial;
	}
}
