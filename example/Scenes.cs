/*
 * Holds the shared building blocks that the scene builders use, the builders for the main menu,
 * new-game menu and table, and the permanent-object tree. Make creates objects inactive as roots,
 * UI gives them rect transforms, and Text<T> adds components. Link and direct assignments wire the
 * fields the managers expect, Host.Fill runs on each manager, and Activate switches the roots on
 * at the end. Start resets Host, registers every builder, builds the permanents, loads prefs,
 * texts and progress, then builds the new-game menu and runs one frame. Idle reads the table's
 * state to tell when it waits for a click.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The host's part of each scene: the objects, their names and their Inspector links, as the
/// scene files would hold them. Each builder makes its objects inactive, wires them, then
/// activates them so every Awake sees its links.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Each name goes into field and file names, such as languageFrench on TranslationManager,
	/// buttonFrench on the vanity-card manager and the file Languages/langFrench.txt, so the
	/// spelling must match those exactly.
	/// </summary>
	public static readonly string[] Languages = { "English", "French", "German", "Italian", "Urdu", "Spanish", "Portuguese", "Russian", "Polish", "Dutch" };

	/// <summary>The Assets/Texts folder, found upwards from the running program.</summary>
	public static string Texts
	{
		get
		{
			// Starts at the program's base directory and moves up one parent at a time until a
			// directory contains Assets/Texts. The walk repeats on every read of the property.
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "Assets", "Texts"))) dir = dir.Parent;
			return Path.Combine(dir.FullName, "Assets", "Texts");
		}
	}

	public static TextAsset Text(string file)
	{
		// Reads the whole file on each call. The asset's name is the file name without its
		// extension, for example "credits" for credits.txt.
		return new TextAsset(File.ReadAllText(Path.Combine(Texts, file))) { name = Path.GetFileNameWithoutExtension(file) };
	}

	/// <summary>An object, inactive while it is a root so that its scene can be wired first.</summary>
	public static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// Only roots are deactivated. A child is parented and stays locally active, so it wakes
		// once its inactive root is activated.
		if (parent == null) go.SetActive(false);
		else go.transform.parent = parent.transform;
		return go;
	}

	public static GameObject UI(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// Adding a RectTransform turns the object's Transform into a rect transform; every Text<T>
		// object is made through here.
		go.AddComponent<RectTransform>();
		return go;
	}

	public static T Text<T>(string name, GameObject parent = null) where T : Component
	{
		return UI(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A bare clip that carries only its name.
	/// </summary>
	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>Sets an Inspector link by its field's name.</summary>
	static void Link(object owner, string field, object value)
	{
		// Looks only at public instance fields of the owner's runtime type. For a name with no
		// such field, GetField returns null and SetValue then throws, so a misspelt link stops the
		// build rather than being skipped.
		owner.GetType().GetField(field).SetValue(owner, value);
	}

	static void Activate(params GameObject[] roots)
	{
		// Roots are switched on in argument order, so the components on earlier roots wake before
		// those on later ones.
		foreach (GameObject go in roots) go.SetActive(true);
	}

	/// <summary>"** PERMANENTS **": Globals on the root, the managers as children, the settings panel and the language files.</summary>
	public static GameObject Permanents()
	{
		// The whole tree hangs under one inactive root, which is activated once at the end, after
		// all permanent links are set.
		GameObject root = Make("** PERMANENTS **");
		root.AddComponent<Globals>();
		Manager<FileIOManager>(root);
		Translation(root);

		GameObject pa = Make("PASystemManager", root);
		// The six AudioSources are added to the PA object before PASystemManager is added to it.
		for (int i = 0; i < 6; i++) pa.AddComponent<AudioSource>();
		Host.Fill(pa.AddComponent<PASystemManager>());

		GameObject boombox = Make("BoomboxManager", root);
		BoomboxManager music = boombox.AddComponent<BoomboxManager>();
		music.audioSource = boombox.AddComponent<AudioSource>();
		music.musicMenu = Clip("Menu");
		music.musicTutorial = Clip("Tutorial");
		// The eight gameplay tracks are linked by name: fields musicGameplay0 to musicGameplay7
		// get clips Gameplay0 to Gameplay7.
		for (int i = 0; i < 8; i++) Link(music, "musicGameplay" + i, Clip("Gameplay" + i));
		music.musicCredits = Clip("Credits");
		music.davisDroz = Clip("davisanddroztheme");
		// The music source starts on the menu clip.
		music.audioSource.clip = music.musicMenu;

		GameObject canvas = UI("CANVAS Permanents", root);
		SettingsManager settings = Make(nameof(SettingsManager), root).AddComponent<SettingsManager>();
		settings.rectTransform = UI("PANEL Settings", canvas).GetComponent<RectTransform>();
		// The settings panel starts at anchored y −526 on the permanent canvas.
		settings.rectTransform.anchoredPosition = new Vector2(0f, -526f);
		settings.rectTransformBackdrop = Text<Image>("IMG Backdrop Settings", canvas).rectTransform;
		settings.imgBackdropSettings = settings.rectTransformBackdrop.GetComponent<Image>();
		settings.buttonSettings = UI("IMG BTN Settings", canvas).AddComponent<Button>();
		// The label under the settings button starts disabled.
		Text<TextMeshProUGUI>("TXT LABEL Settings", settings.buttonSettings.gameObject).enabled = false;
		settings.buttonSettings.gameObject.AddComponent<MouseoverManager>();
		Host.Fill(settings);

		Manager<SongManager>(root);
		Manager<QualityToggleManager>(root);
		// The auto-quality message rests clear on the permanent canvas until the monitor shows it.
		QualityMonitor monitor = Make("QualityMonitor", root).AddComponent<QualityMonitor>();
		monitor.txtToggleMessage = Text<TextMeshProUGUI>("TXT Auto Quality", canvas);
		monitor.txtToggleMessage.color = new Color(1f, 1f, 1f, 0f);
		Manager<CursorManager>(root);
		Manager<DebugTools>(root);
		Manager<TitlesManager>(root);
		Manager<PieceStyleManager>(root);
		Manager<SocialManager>(root);
		GameObject gameJolt = Make("GameJoltManager", root);
		Host.Fill(gameJolt.AddComponent<AudioSource>());
		gameJolt.AddComponent<GameJoltManager>();
		GameJoltAssistant assistant = Make(nameof(GameJoltAssistant), root).AddComponent<GameJoltAssistant>();
		// The GameJolt UI manager comes from its singleton accessor, not from this tree; the
		// assistant copies its sign-in, trophies and leaderboards windows.
		GameJolt.UI.Manager gameJoltUI = GameJolt.API.Core.MonoSingleton<GameJolt.UI.Manager>.Instance;
		assistant.signInWindow = gameJoltUI.signInWindow;
		assistant.trophiesWindow = gameJoltUI.trophiesWindow;
		assistant.leaderboardsWindow = gameJoltUI.leaderboardsWindow;
		Host.Fill(assistant);

		SceneTransitionManager transition = Make(nameof(SceneTransitionManager), root).AddComponent<SceneTransitionManager>();
		// The transition image lies on the permanent canvas, and its rect transform is linked
		// separately.
		transition.img = Text<Image>("IMG Transition", canvas);
		transition.rectTransform = transition.img.rectTransform;
		Host.Fill(transition);

		Activate(root);
		return root;
	}

	/// <summary>
	/// The start's part: a new world with the permanent objects and the new game menu, the scene
	/// builders registered, prefs and progress loaded as the first-load scene does.
	/// </summary>
	public static NewGameMenuManager Start(int seed = 0)
	{
		// Host.Reset takes the seed first and registration follows, so later scene loads by name
		// find the builders in the fresh world.
		Host.Reset(seed);
		RegisterAll();
		Permanents();
		// These calls go through the static instances of managers that Permanents has just built
		// and activated; prefs load before the texts are set, and progress loads last.
		FileIOManager.instance.LoadPrefs();
		TranslationManager.instance.SetGlobalTexts();
		TranslationManager.instance.UpdateSettingsTexts();
		FileIOManager.instance.LoadProgress();
		// The new-game menu is built directly rather than loaded by name, and one Host frame runs
		// before the menu is returned.
		NewGameMenuManager menu = NewGameMenu();
		Host.Frame();
		return menu;
	}

	/// <summary>True while the table waits for a click: the game is over, or the side to play may click.</summary>
	public static bool Idle()
	{
		TheRexmaster2000 rex = TheRexmaster2000.instance;
		// Needs TheRexmaster2000.instance to be set. Since && binds tighter than ||, the result is
		// true when the game is over, or when clicks are on, nothing is thinking and, in
		// single-player, it is gold's turn. A single-player game on red's turn therefore stays
		// false even with clicks on; in two-player play the turn does not matter.
		return rex.gameOver || rex.clicksOn && !rex.thinking && (!Globals.instance.singlePlayer || rex.goldTurn);
	}

	/// <summary>The TranslationManager with the ten language files.</summary>
	static void Translation(GameObject root)
	{
		// For each of the ten languages, links a TextAsset read from Languages/lang<name>.txt to
		// the field language<name>.
		TranslationManager translation = Manager<TranslationManager>(root);
		foreach (string language in Languages)
			Link(translation, "language" + language, Text("Languages/lang" + language + ".txt"));
	}

	static T Manager<T>(GameObject root) where T : MonoBehaviour
	{
		// Each manager gets its own child object named after its type, for example
		// "CursorManager", and the component passes through Host.Fill before it is returned.
		return Host.Fill(Make(typeof(T).Name, root).AddComponent<T>());
	}

	/// <summary>"2 Main Menu": the menu, its camera and the credits.</summary>
	public static MainMenuManager MainMenu()
	{
		GameObject scene = Make("SCENE MGMT Main Menu");
		MainMenuManager menu = scene.AddComponent<MainMenuManager>();
		// The credits are read from credits.txt under the Texts folder when the scene is built.
		menu.credits = Text("credits.txt");
		GameObject canvas = UI("CANVAS Main Menu");
		menu.rectTransformCreditsBackdrop = Text<Image>("IMG Credits Backdrop", canvas).rectTransform;
		// The Trophies and Leaderboards buttons are linked to the menu; their labels are created
		// disabled and are not linked here.
		menu.buttonTrophies = Hover("Trophies", canvas);
		menu.buttonLeaderboards = Hover("Leaderboards", canvas);
		Label("Trophies", canvas);
		Label("Leaderboards", canvas);
		Host.Fill(menu);
		GameObject cam = Make("CAMERA Main Menu");
		// The MainMenuCamera tag makes this Camera.main; the camera, canvas and scene roots are
		// switched on together in that order.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Antialiasing>();
		cam.AddComponent<VignetteAndChromaticAberration>();
		cam.AddComponent<BloomAndFlares>();
		cam.AddComponent<ScreenSpaceAmbientObscurance>();
		Activate(cam, canvas, scene);
		return menu;
	}

	/// <summary>"4 New Game Menu".</summary>
	public static NewGameMenuManager NewGameMenu()
	{
		GameObject scene = Make("SCENE MGMT New Game Menu");
		NewGameMenuManager menu = scene.AddComponent<NewGameMenuManager>();
		GameObject canvas = UI("CANVAS New Game Menu");
		foreach (string name in new[] { "Dunce", "Novice", "Apprentice", "Jockey", "Expert", "Master", "Grandmaster", "Champion", "Two-Player", "Main Menu", "Toggle View", "Toggle Mode" })
		{
			Button button = Hover(name, canvas);
			typeof(NewGameMenuManager).GetField("button" + name)?.SetValue(menu, button);
		}
		// The three labels are linked and start disabled, like every Label.
		menu.labelMainMenu = Label("Main Menu", canvas);
		menu.labelToggleView = Label("Toggle View", canvas);
		menu.labelToggleMode = Label("Toggle Mode", canvas);
		Host.Fill(menu);
		Activate(canvas, scene);
		return menu;
	}

	/// <summary>"IMG BTN name": a button with hover feedback.</summary>
	static Button Hover(string name, GameObject canvas)
	{
		GameObject button = UI("IMG BTN " + name, canvas);
		button.AddComponent<MouseoverManager>();
		// Returns the Button; its object is named "IMG BTN " plus the name, for example "IMG BTN
		// Trophies", and it also carries a MouseoverManager.
		return button.AddComponent<Button>();
	}

	/// <summary>"TXT LABEL name": a button's label, hidden until the button is hovered.</summary>
	static TextMeshProUGUI Label(string name, GameObject canvas)
	{
		TextMeshProUGUI label = Text<TextMeshProUGUI>("TXT LABEL " + name, canvas);
		label.enabled = false;
		return label;
	}

	/// <summary>
	/// Four parallel arrays indexed by piece, gold 0–4 and red 5–9: object names, start squares,
	/// TableManager field prefixes and TheRexmaster2000 field names. Index i means the same piece
	/// in all four.
	/// </summary>
	static readonly string[] pieces = { "Gold Guard L", "Gold Priest L", "Gold King", "Gold Priest R", "Gold Guard R", "Red Guard L", "Red Priest L", "Red King", "Red Priest R", "Red Guard R" };
	static readonly string[] starts = { "A1", "B1", "C1", "D1", "E1", "E5", "D5", "C5", "B5", "A5" };
	static readonly string[] tableFields = { "LeftGoldGuard", "LeftGoldPriest", "GoldKing", "RightGoldPriest", "RightGoldGuard", "LeftRedGuard", "LeftRedPriest", "RedKing", "RightRedPriest", "RightRedGuard" };
	static readonly string[] rexFields = { "goldGuardL", "goldPriestL", "goldKing", "goldPriestR", "goldGuardR", "redGuardL", "redPriestL", "redKing", "redPriestR", "redGuardR" };

	/// <summary>
	/// Squares are two units apart from the origin, so column 2, row 3 (C4) is at (4, 0, 6), and
	/// the board spans 0 to 8 on x and z.
	/// </summary>
	static Vector3 Square(int column, int row) { return new Vector3(column * 2f, 0f, row * 2f); }

	/// <summary>"5 Table": squares, pieces, graves, cameras, light, canvas, the demo and the managers.</summary>
	public static TheRexmaster2000 Table()
	{
		GameObject board = Make("BOARD Table");
		GameObject[,] squares = new GameObject[5, 5];
		for (int c = 0; c < 5; c++)
			for (int r = 0; r < 5; r++)
			{
				GameObject square = Make("ABCDE"[c] + (r + 1).ToString(), board);
				square.transform.position = Square(c, r);
				// Each square starts with its collider off and a fully transparent sprite.
				square.AddComponent<BoxCollider>().enabled = false;
				square.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
				square.AddComponent<NeighborIdentification>();
				squares[c, r] = square;
			}
		foreach (GameObject square in squares)
		{
			NeighborIdentification n = square.GetComponent<NeighborIdentification>();
			// Column and row come back from the square's name, "A1" giving c 0 and r 0. N is one
			// row up and E one column right. Off-board neighbours are null, so A1 gets N A2, NE B2
			// and E B1, and null for the other five directions.
			int c = "ABCDE".IndexOf(square.name[0]), r = square.name[1] - '1';
			GameObject At(int dc, int dr) { return c + dc < 0 || c + dc > 4 || r + dr < 0 || r + dr > 4 ? null : squares[c + dc, r + dr]; }
			n.N = At(0, 1); n.NE = At(1, 1); n.E = At(1, 0); n.SE = At(1, -1);
			n.S = At(0, -1); n.SW = At(-1, -1); n.W = At(-1, 0); n.NW = At(-1, 1);
		}
		GameObject edge = Make("EDGE A1 B1", board);
		edge.AddComponent<SpriteRenderer>();
		GlowEdgeManager glowEdge = edge.AddComponent<GlowEdgeManager>();
		// The single glow edge is tied to the colliders of A1 and B1.
		glowEdge.primaryAdjacent = squares[0, 0].GetComponent<BoxCollider>();
		glowEdge.secondaryAdjacent = squares[1, 0].GetComponent<BoxCollider>();

		GameObject manager = Make("SCENE MGMT Table");
		TableManager table = manager.AddComponent<TableManager>();
		TheRexmaster2000 rex = manager.AddComponent<TheRexmaster2000>();
		manager.AddComponent<TorvodorEngine>();
		GlowFillManager glow = manager.AddComponent<GlowFillManager>();
		// GlowFillManager gets all 25 square sprites. Enumerating the 5×5 array runs its last
		// index fastest, so column A's five rows come first, from A1 to A5.
		glow.allRenderers = squares.Cast<GameObject>().Select(s => s.GetComponent<SpriteRenderer>()).ToArray();

		GameObject[] roots = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject piece = roots[i] = Make(pieces[i]);
			// The start square, for example "E5", maps to squares[4, 4], and the piece root takes
			// that square's world position.
			piece.transform.position = squares["ABCDE".IndexOf(starts[i][0]), starts[i][1] - '1'].transform.position;
			piece.AddComponent<AudioSource>();
			MeshCollider body = piece.AddComponent<MeshCollider>();
			// Red starts with its colliders off, as gold moves first.
			body.enabled = i < 5;
			MeshFilter bodyMesh = piece.AddComponent<MeshFilter>();
			piece.AddComponent<MeshRenderer>();
			// PieceManager passes through Host.Fill before IdentifyMoves is added.
			Host.Fill(piece.AddComponent<PieceManager>());
			piece.AddComponent<IdentifyMoves>();
			GameObject pieceBase = Make(pieces[i] + " base", piece);
			MeshCollider baseCollider = pieceBase.AddComponent<MeshCollider>();
			// The base collider follows the same rule as the body: on for gold, off for red.
			baseCollider.enabled = i < 5;
			MeshFilter baseMesh = pieceBase.AddComponent<MeshFilter>();
			pieceBase.AddComponent<MeshRenderer>();
			// TableManager field names are the prefix plus a suffix, for example
			// GoldKingMeshFilter or LeftRedGuardBaseMeshCollider.
			Link(table, tableFields[i] + "MeshFilter", bodyMesh);
			Link(table, tableFields[i] + "MeshCollider", body);
			Link(table, tableFields[i] + "BaseMeshFilter", baseMesh);
			Link(table, tableFields[i] + "BaseMeshCollider", baseCollider);
			Link(rex, rexFields[i], piece);
			// Only the two kings get a gem child with a sphere collider; as with the other
			// colliders, the gold gem's is on and the red gem's is off.
			if (i == 2 || i == 7)
			{
				GameObject gem = Make(i == 2 ? "Gold gem" : "Red gem", piece);
				gem.AddComponent<SphereCollider>().enabled = i < 5;
				gem.AddComponent<MeshRenderer>();
				if (i == 2) table.GoldGem = gem; else table.RedGem = gem;
			}
		}

		GameObject graves = Make("GRAVES Table");
		foreach (string side in new[] { "Gold", "Blood" })
			for (int g = 1; g <= 5; g++)
			{
				// Each side gets graves 1 to 4 and a fifth named END, linked as
				// goldGrave1…goldGraveEND or redGrave1…redGraveEND. Gold graves stand at x −3 and
				// blood graves at x 11, three units off each edge of the 0–8 board, with z = g ×
				// 1.5: 1.5 for the first grave and 7.5 for END.
				GameObject grave = Make(side + " Grave " + (g == 5 ? "END" : g.ToString()), graves);
				grave.transform.position = new Vector3(side == "Gold" ? -3f : 11f, 0f, g * 1.5f);
				string field = (side == "Gold" ? "goldGrave" : "redGrave") + (g == 5 ? "END" : g.ToString());
				Link(rex, field, grave);
			}

		GameObject pivot = Make("CAM PIVOT Table");
		CameraPivotManager pivotManager = Host.Fill(pivot.AddComponent<CameraPivotManager>());
		GameObject cam = Make("CAMERA Table", pivot);
		cam.tag = "MainCamera";
		// The camera sits 13 units behind the pivot on its local z, so it turns about the pivot;
		// the titles camera shares the pivot and starts disabled.
		cam.transform.localPosition = new Vector3(0f, 0f, -13f);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraZoomManager>();
		cam.AddComponent<ScreenSpaceAmbientObscurance>();
		cam.AddComponent<DepthOfField>();
		cam.AddComponent<VignetteAndChromaticAberration>();
		cam.AddComponent<Antialiasing>();
		GameObject titles = Make("CAMERA Table Titles", pivot);
		table.cameraTableTitles = titles.AddComponent<Camera>();
		table.cameraTableTitles.enabled = false;
		GameObject light = Make("LIGHT DIR Key");
		light.AddComponent<Light>();

		GameObject canvas = UI("CANVAS Table");
		table.buttonUndo = UI("IMG BTN Undo", canvas).AddComponent<Button>();
		table.labelUndo = Text<TextMeshProUGUI>("TXT LABEL Undo", canvas);
		table.labelResetCamera = Text<TextMeshProUGUI>("TXT LABEL Reset Cam", canvas);
		table.labelNewGameMenu = Text<TextMeshProUGUI>("TXT LABEL New Game Menu", canvas);
		// Each modal's texts are linked on TableManager by field name. The thinking modal's object
		// is also given to TheRexmaster2000, and the game-over modal is linked only there.
		table.rectTransformModalConcede = Modal("MODAL Concede", canvas, table, "txtConcede", "txtConcedeYes", "txtConcedeNo");
		table.rectTransformModalOfferDraw = Modal("MODAL Offer Draw", canvas, table, "txtDrawOffer", "txtDrawExplain", "txtDrawAccept", "txtDrawDecline");
		table.rectTransformModalThinking = Modal("MODAL Thinking", canvas, table, "txtThinking");
		rex.modalThinking = table.rectTransformModalThinking.gameObject;
		rex.modalGameOver = Modal("MODAL Game Over", canvas, table, "txtGameOver", "txtGameOverOK").gameObject;
		table.imgBackdropConcede = Text<Image>("IMG Backdrop Concede", canvas);
		table.rectTransformBackdropConcede = table.imgBackdropConcede.rectTransform;
		table.imgBackdropOfferDraw = Text<Image>("IMG Backdrop Offer Draw", canvas);
		table.rectTransformBackdropOfferDraw = table.imgBackdropOfferDraw.rectTransform;
		// One thinking backdrop image is shared by both managers, and its rect transform is linked
		// on TableManager.
		table.imgBackdropThinking = rex.imgBackdropThinking = Text<Image>("IMG Backdrop Thinking", canvas);
		table.rectTransformBackdropThinking = table.imgBackdropThinking.rectTransform;
		rex.imgBackdropGameOver = Text<Image>("IMG Backdrop Game Over", canvas);
		rex.rectTransformBackdropGameOver = rex.imgBackdropGameOver.rectTransform;
		GameObject explain = UI("MODAL Mode Explain", canvas);
		// The mode-explain backdrop lies on the canvas itself, not inside the explain object,
		// while the two explain texts are its children.
		ModeExplainManager modeExplain = explain.AddComponent<ModeExplainManager>();
		modeExplain.backdrop = Text<Image>("IMG Backdrop Mode Explain", canvas).rectTransform;
		table.txtModeExplain = Text<TextMeshProUGUI>("TXT Mode Explain", explain);
		table.txtModeExplainDismiss = Text<TextMeshProUGUI>("TXT Mode Explain Dismiss", explain);

		GameObject demo = Make("DEMO Table");
		demo.AddComponent<AudioSource>();
		demo.AddComponent<AudioSource>();
		DemoManager demoManager = demo.AddComponent<DemoManager>();
		// The demo pivots its own camera, as its Start destroys the table's camera pivot.
		GameObject demoCam = Make("CAMERA Demo", demo);
		demoCam.transform.localPosition = new Vector3(0f, 0f, -13f);
		demoManager.cam = demoCam.AddComponent<Camera>();
		demoManager.dof = demoCam.AddComponent<DepthOfField>();
		Host.Fill(demoManager);
		table.demoManager = demo;

		// Host.Fill runs on the table and on rex after every link above is set; the undo button's
		// hover component and the two unlinked hover buttons are added afterwards.
		Host.Fill(table);
		Host.Fill(rex);
		table.buttonUndo.gameObject.AddComponent<MouseoverManager>();
		Hover("Reset Cam", canvas);
		Hover("New Game Menu", canvas);
		// All three table labels start disabled.
		table.labelUndo.enabled = table.labelResetCamera.enabled = table.labelNewGameMenu.enabled = false;
		// Scenery and canvas go first, then the ten piece roots, then the manager object holding
		// TableManager, TheRexmaster2000, the engine and the glow fill, so those components wake
		// last.
		Activate(board, graves, pivot, light, canvas);
		Activate(roots);
		Activate(manager);
		return rex;
	}

	/// <summary>A modal panel, closed (scale 0) as the scene holds it, with the table's texts inside it, named after their fields.</summary>
	static RectTransform Modal(string name, GameObject canvas, TableManager table, params string[] texts)
	{
		RectTransform modal = UI(name, canvas).GetComponent<RectTransform>();
		// A scale of 0 on x and y, with z left at 1, is the closed state. The texts become
		// children of the modal and are named after the field they fill, for example
		// "txtConcedeYes".
		modal.localScale = new Vector3(0f, 0f, 1f);
		foreach (string text in texts) Link(table, text, Text<TextMeshProUGUI>(text, modal.gameObject));
		return modal;
	}
}
