/*
 * Drives the table scene through the simulated Host: games start from the new game menu, moves are
 * made by clicking a piece and then a square, and each check reads the TheRexmaster2000 and
 * TableManager singletons. StartGame and Move come from World, and StartDuel adds the mode toggle
 * before starting. AltCUntilOverOrOffer lets Alt+C play gold's moves until the game ends or a draw
 * offer appears. The tests cover AI replies, selection, undo, captures and endings, conceding,
 * draw offers, the camera, the demo and the mode explanation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : World
{
	[Fact]
	public void GoldMovesAndTorvodorAnswers()
	{
		TheRexmaster2000 rex = StartGame("Dunce");
		// Red's squares are saved before gold moves, so that the AI's answer can be detected as a
		// change in them.
		string[] redBefore = { rex.redGuardLpos, rex.redPriestLpos, rex.redKingpos, rex.redPriestRpos, rex.redGuardRpos };

		Host.Click(GameObject.Find("Gold Guard L"));
		Assert.Equal("Gold Guard L", rex.selectedPiece);
		// Selecting a piece turns on colliders only for the squares it may move to, so A2 can be
		// clicked and C3 cannot.
		Assert.True(GameObject.Find("A2").GetComponent<BoxCollider>().enabled);
		Assert.False(GameObject.Find("C3").GetComponent<BoxCollider>().enabled);
		Host.Click(GameObject.Find("A2"));
		// Idle is reached only after the AI's reply has also played out.
		Assert.True(Host.RunUntil(Scenes.Idle));

		string[] redAfter = { rex.redGuardLpos, rex.redPriestLpos, rex.redKingpos, rex.redPriestRpos, rex.redGuardRpos };
		Assert.Equal("A2", rex.goldGuardLpos);
		// Zip pairs the squares before and after by piece, so the count is the number of red
		// pieces that moved, which must be exactly one.
		Assert.Equal(1, redBefore.Zip(redAfter, (a, b) => a != b).Count(moved => moved));
		Assert.True(rex.goldTurn);
		Assert.True(rex.clicksOn);
	}

	[Fact]
	public void AHemmedInPieceMayBeSelectedAndThenAnother()
	{
		// The red guard steps back and forth between E4 and E5 to pass red's turns while gold
		// boxes in A1.
		TheRexmaster2000 rex = StartGame("2P");
		Move("Gold King", "B2");
		Move("Red Guard L", "E4");
		Move("Gold King", "A2");
		Move("Red Guard L", "E5");
		Move("Gold Priest R", "C2");
		Move("Red Guard L", "E4");
		Move("Gold Priest R", "B2");
		Move("Red Guard L", "E5");
		// A2, B1 and B2 hold gold pieces, so Gold Guard L on A1 has no moves.
		Host.Click(GameObject.Find("Gold Guard L"));
		// A piece with no legal moves can still be selected, and the next line shows that another
		// piece can be picked and moved after it.
		Assert.Equal("Gold Guard L", rex.selectedPiece);
		Move("Gold Guard R", "E2");
		Assert.Equal("E2", rex.goldGuardRpos);
	}

	/// <summary>
	/// Alt is held down around the tap, so the game sees Alt and the key together.
	/// </summary>
	static void AltTap(KeyCode key)
	{
		Host.Press(KeyCode.LeftAlt);
		Host.Tap(key);
		Host.Release(KeyCode.LeftAlt);
	}

	/// <summary>Starts a game after the new game menu's mode toggle, as its button does.</summary>
	static TheRexmaster2000 StartDuel(string opponent)
	{
		NewGameMenuManager menu = Scenes.Start();
		menu.ToggleMode();
		menu.StartNewGame(opponent);
		// The wait needs both the new instance and an idle table, because the scene load and the
		// opening animation both take frames.
		Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null && Scenes.Idle()));
		return TheRexmaster2000.instance;
	}

	static Transform Pivot()
	{
		return CameraPivotManager.instance.transform;
	}

	/// <summary>Gold plays by Alt+C until the game is over or a draw is offered.</summary>
	static void AltCUntilOverOrOffer(TheRexmaster2000 rex, ref bool thinkingShown)
	{
		// A lambda cannot capture a ref parameter, so the flag is copied into a local and written
		// back after the loop.
		bool shown = thinkingShown;
		// A draw offer shows its modal at x scale 1, and the loop stops there so that the caller
		// can answer it.
		while (!rex.gameOver && TableManager.instance.rectTransformModalOfferDraw.localScale.x == 0f)
		{
			AltTap(KeyCode.C);
			Assert.True(Host.RunUntil(() =>
			{
				// The thinking modal is visible only for a few frames, so it is checked and ORed
				// on every frame instead of once at the end.
				shown |= rex.modalThinking && rex.modalThinking.activeSelf;
				return Scenes.Idle() || TableManager.instance.rectTransformModalOfferDraw.localScale.x == 1f;
			}));
		}
		thinkingShown = shown;
	}

	static int PiecesLeft(TheRexmaster2000 rex)
	{
		// Counts the letters in the text from Program.Board and subtracts five. The draw test
		// expects 2 and 4 here.
		return Program.Board(rex).Count(char.IsLetter) - 5;
	}

	[Fact]
	public void AltCPlaysJockeyToTheEndAndSavesProgressOnAWin()
	{
		TheRexmaster2000 rex = StartGame("Jockey");
		bool thinkingShown = false;
		AltCUntilOverOrOffer(rex, ref thinkingShown);
		Host.Run(1f);

		Assert.True(thinkingShown);
		Assert.True(rex.modalGameOver.activeSelf);
		Assert.Equal("you win", rex.endingType);
		// Progress is zeroed in memory before LoadProgress, so the value of 40 can only have come
		// from the saved file.
		Globals.instance.progressBattle = 0;
		FileIOManager.instance.LoadProgress();
		Assert.Equal(40, Globals.instance.progressBattle);
	}

	[Fact]
	public void TwoPlayersTurnTheCameraAndMayUndoOnceButNotACapture()
	{
		TheRexmaster2000 rex = StartGame("2P");
		Move("Gold Guard L", "A2");
		Assert.False(rex.goldTurn);
		// In a two-player game, a finished gold move turns the pivot 180 degrees to red's side.
		Assert.Equal(180f, Pivot().localEulerAngles.y);
		Assert.True(TableManager.instance.buttonUndo.interactable);
		// Right-drag orbits, held within 84 degrees of red's side.
		Host.SetAxis("Mouse X", 100f);
		Host.MouseDown(1);
		Host.Frames(5);
		Host.MouseUp(1);
		// Mouse X of 100 over five frames would turn the camera well past the limit, so it is
		// clamped at 180 + 84 = 264.
		Assert.Equal(264f, Pivot().localEulerAngles.y);

		rex.Undo();
		Assert.Contains("undo", Playing());
		Assert.True(Host.RunUntil(Scenes.Idle));
		Assert.Equal("A1", rex.goldGuardLpos);
		Assert.True(rex.goldTurn);
		// Undo gives the turn back to gold, which also returns the camera to gold's side at 0.
		Assert.Equal(0f, Pivot().localEulerAngles.y);
		Host.Run(1f);
		rex.Undo();
		// A second undo is refused: only the refusal sound plays, with no "undo".
		Assert.Equal(new[] { "cameraResetFail" }, Playing());

		Move("Gold Priest L", "B3");
		Move("Red Priest R", "B3");
		// Once red has captured on B3, the undo button is disabled, and Undo leaves the capture in
		// place.
		Assert.False(TableManager.instance.buttonUndo.interactable);
		Host.Run(1f);
		rex.Undo();
		Assert.Equal(new[] { "cameraResetFail" }, Playing());
		Assert.Equal("B3", rex.redPriestRpos);
		Assert.Equal("dead", rex.goldPriestLpos);
	}

	[Fact]
	public void BattleBuriesTheKingAndEndsOnTheFifthCaptureWhileADuelEndsOnTheKing()
	{
		TheRexmaster2000 rex = StartGame("2P");
		Move("Gold King", "C2");
		Move("Red King", "C2");
		Assert.Equal("dead", rex.goldKingpos);
		// In battle mode a captured king goes to the first grave and play goes on, with gold to
		// move.
		Assert.Equal(rex.goldGrave1.transform.position, rex.goldKing.transform.position);
		Assert.True(rex.goldTurn);
		// Each red reply from here on takes a gold piece. The game is still running after the
		// fourth capture and ends as a red win on the fifth, on E2.
		Move("Gold Guard L", "A2");
		Move("Red King", "B1");
		Move("Gold Guard L", "A3");
		Move("Red King", "D1");
		Move("Gold Guard L", "A4");
		Move("Red Guard R", "A4");
		Assert.False(rex.gameOver);
		Move("Gold Guard R", "E2");
		Move("Red King", "E2");
		Host.Run(1f);
		Assert.Equal("red wins", rex.endingType);

		// After the mode toggle, taking the king ends the game at once and sends the king to the
		// end grave.
		rex = StartDuel("2P");
		Move("Gold King", "C2");
		Move("Red King", "C2");
		Host.Run(1f);
		Assert.Equal("red wins", rex.endingType);
		Assert.Equal(rex.goldGraveEND.transform.position, rex.goldKing.transform.position);
	}

	[Fact]
	public void ConcedeAsksFirstThenLoses()
	{
		TheRexmaster2000 rex = StartGame("Dunce");
		TableManager table = TableManager.instance;
		table.Concede(true);
		Host.Run(0.5f);
		// Concede shows its confirmation modal first, and answering no shrinks it back to 0
		// without ending the game.
		Assert.Equal(1f, table.rectTransformModalConcede.localScale.x);
		table.RubyInputConcede(false);
		Host.Run(0.5f);
		Assert.Equal(0f, table.rectTransformModalConcede.localScale.x);
		Assert.False(rex.gameOver);

		table.Concede(true);
		// Confirming ends the game as a loss for the player.
		table.RubyInputConcede(true);
		Host.Run(1f);
		Assert.Equal("you lose", rex.endingType);
	}

	[Fact]
	public void ADrawOfferOnTwoPiecesLeftOrTorvodorsRuleEndsInADrawOrTurnsConcedeIntoAcceptDraw()
	{
		// With these seeds, Dunce's game comes down to one piece a side, and Jockey's repeats
		// itself with four pieces left.
		bool thinkingShown = false;
		TheRexmaster2000 rex = StartGame("Dunce", 17);
		AltCUntilOverOrOffer(rex, ref thinkingShown);
		Assert.False(rex.gameOver);
		Assert.Equal(2, PiecesLeft(rex));
		Assert.Contains("AIOfferDraw", Playing());
		// Accepting the draw offer that Dunce makes at two pieces ends the game as a draw.
		TableManager.instance.RubyInputDrawOffer(true);
		Host.Run(1f);
		Assert.Equal("draw", rex.endingType);

		rex = StartGame("Jockey", 25);
		AltCUntilOverOrOffer(rex, ref thinkingShown);
		Assert.False(rex.gameOver);
		Assert.Equal(4, PiecesLeft(rex));
		// Once Jockey's offer is declined, the menu button label changes to the accept-draw text,
		// and conceding then ends the game as a draw, not a loss.
		TableManager.instance.RubyInputDrawOffer(false);
		Assert.True(Host.RunUntil(Scenes.Idle));
		Assert.True(rex.drawDeclined);
		Assert.Equal(Globals.instance.textAcceptDraw, TableManager.instance.labelNewGameMenu.text);
		TableManager.instance.Concede(true);
		TableManager.instance.RubyInputConcede(true);
		Host.Run(1f);
		Assert.Equal("draw", rex.endingType);
	}

	[Fact]
	public void TheCameraOrbitsZoomsResetsAndIsStoredOnLeaving()
	{
		StartGame("Dunce");
		Transform cam = CameraZoomManager.instance.transform;
		Host.SetAxis("Mouse X", 1f);
		Host.SetAxis("Mouse Y", 10f);
		Host.MouseDown(1);
		Host.Frames(60);
		Host.MouseUp(1);
		// A right-drag with both axes set turns the yaw to about 100 and the pitch to 16, and
		// scrolling then brings the zoom to -9.
		Assert.Equal(100f, Pivot().localEulerAngles.y, 2);
		Assert.Equal(16f, Pivot().localEulerAngles.x);
		Host.SetAxis("Mouse ScrollWheel", 0.25f);
		Host.Frames(3);
		Assert.Equal(-9f, cam.localPosition.z);

		TableManager.instance.ResetCamera();
		TableManager.instance.ResetCamera();
		// A second reset while the first is still running only plays the refusal sound.
		Assert.Equal(new[] { "cameraReset", "cameraResetFail" }, Playing());
		Host.SetAxis("Mouse ScrollWheel", 0f);
		Assert.True(Host.RunUntil(() => CameraPivotManager.instance.pivotOn));
		// The reset returns the camera to 60 degrees of pitch, 0 yaw and a zoom of -13.
		Assert.Equal(new Vector3(60f, 0f, 0f), Pivot().localEulerAngles);
		Assert.Equal(-13f, cam.localPosition.z);

		Host.SetAxis("Mouse Y", 0f);
		Host.MouseDown(1);
		Host.Frames(30);
		Host.MouseUp(1);
		Host.SetAxis("Mouse ScrollWheel", -0.25f);
		Host.Frame();
		TableManager.instance.GoToNewGameMenu();
		Host.Run(3.5f);
		// The in-memory values are zeroed so that LoadPrefs has to show what leaving the table
		// wrote to the prefs file.
		Globals.instance.camY = Globals.instance.camZoom = 0f;
		FileIOManager.instance.LoadPrefs();
		Assert.Equal(50f, Globals.instance.camY, 2);
		Assert.Equal(-2f, Globals.instance.camZoom);
	}

	[Fact]
	public void GameOverOkLeavesForTheNewGameMenu()
	{
		TheRexmaster2000 rex = StartGame("Dunce");
		TableManager.instance.RubyInputConcede(true);
		Host.Run(1f);
		Assert.True(rex.modalGameOver.activeSelf);
		TableManager.instance.GoToNewGameMenu();
		Assert.True(Host.RunUntil(() => GameObject.Find("SCENE MGMT New Game Menu") != null));
		Assert.Null(GameObject.Find("SCENE MGMT Table"));
	}

	[Fact]
	public void SpaceHidesTheCanvasesAndAltAStartsTheDemo()
	{
		TheRexmaster2000 rex = StartGame("Dunce");
		GameObject canvas = GameObject.Find("CANVAS Table"), permanents = GameObject.Find("** PERMANENTS **");
		Host.Press(KeyCode.Space);
		Host.Frames(3);
		// Holding Space hides both the table canvas and the permanent canvas, and releasing it
		// shows them again.
		Assert.False(canvas.activeSelf || permanents.activeSelf);
		Host.Release(KeyCode.Space);
		Host.Frame();
		Assert.True(canvas.activeSelf && permanents.activeSelf);

		AltTap(KeyCode.A);
		Transform demo = GameObject.Find("DEMO Table").transform, cam = demo.GetComponent<DemoManager>().cam.transform;
		Vector3 angles = demo.localEulerAngles;
		float zoom = cam.localPosition.z;
		Host.Frame(0.5f);
		// A 0.5 second frame turns the demo by 0.5 in yaw and 0.25 in pitch and zooms it by 0.25,
		// which is 1, 0.5 and 0.5 per second.
		Assert.Equal(angles.y - 0.5f, demo.localEulerAngles.y, 4);
		Assert.Equal(angles.x - 0.25f, demo.localEulerAngles.x, 4);
		Assert.Equal(zoom + 0.25f, cam.localPosition.z, 4);
		Assert.Null(GameObject.Find("SCENE MGMT Table"));
		Host.Run(21f);
		// After 21 seconds, the demo has moved the gold guard to B2.
		Assert.Equal(GameObject.Find("B2").transform.position, rex.goldGuardL.transform.position);
	}

	[Fact]
	public void TheModeExplanationShowsOncePerMode()
	{
		StartGame("Dunce");
		Assert.NotNull(GameObject.Find("MODAL Mode Explain"));
		Host.Tap(KeyCode.Escape);
		Host.Run(3.5f);
		Assert.Null(GameObject.Find("MODAL Mode Explain"));

		// A new session reads the seen flag back from the prefs file.
		StartGame("Dunce");
		Host.Frame();
		// Escape marked the battle explanation as seen, so it stays hidden in the new session.
		// Duel mode still shows its own explanation.
		Assert.True(Globals.instance.battleMessageSeen);
		Assert.Null(GameObject.Find("MODAL Mode Explain"));
		StartDuel("Dunce");
		Host.Frame();
		Assert.NotNull(GameObject.Find("MODAL Mode Explain"));
	}
}
