/*
 * Collects checks of smaller systems outside the menus and settings: the automatic quality drop,
 * Alt and Shift debug keys, hover growth and labels on buttons, the settings button blocking board
 * clicks, pixel-alpha hit tests, songs, the six-voice sound pool and the cursor. Most tests start
 * from the new game menu or a table and drive input through Host. Label finds a hover label by its
 * object name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OthersTests : World
{
	/// <summary>
	/// Reaches the main menu through the new game menu's back button and waits until it has loaded.
	/// </summary>
	static MainMenuManager MainMenu()
	{
		Scenes.Start().BackToMainMenu();
		Assert.True(Host.RunUntil(() => MainMenuManager.instance != null));
		return MainMenuManager.instance;
	}

	static TextMeshProUGUI Label(string name)
	{
		// Label objects are named "TXT LABEL " plus the button's name.
		return GameObject.Find("TXT LABEL " + name).GetComponent<TextMeshProUGUI>();
	}

	[Fact]
	public void SixteenSlowSamplesInOneSceneDropTheQualityAndFadeTheMessage()
	{
		NewGameMenuManager menu = Scenes.Start();
		TextMeshProUGUI message = QualityMonitor.instance.txtToggleMessage;
		// Under 12 fps from the sixth 0.2 s frame, then one sample each 0.4 s; a new scene starts the count again.
		Host.Run(4f, 0.2f);
		menu.StartNewGame("Dunce");
		Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null, 5f, 0.2f));
		Host.Run(5.6f, 0.2f);
		Assert.True(Globals.instance.qualityHigh);
		// Quality must still be high after 5.6 s at the table and drop within the next second,
		// with the set dressing hidden.
		Assert.True(Host.RunUntil(() => !Globals.instance.qualityHigh, 1f, 0.2f));
		Assert.False(TableManager.instance.setDressing.activeSelf);
		Assert.Equal(Globals.instance.textAutoQualityToggle, message.text);
		// The message stays fully visible at 2.5 s and has faded out by 3.1 s.
		Host.Run(2.5f);
		Assert.Equal(1f, message.color.a);
		Host.Run(0.6f);
		Assert.Equal(0f, message.color.a);
	}

	[Fact]
	public void AltAndANumberSetTheCurrentModesProgress()
	{
		NewGameMenuManager menu = Scenes.Start();
		// Alt plus a digit sets the current mode's progress to (digit - 1) × 10: 5 gives 40 in
		// battle, and after switching mode 8 gives 70 in duel while battle stays at 40.
		Host.Press(KeyCode.LeftAlt);
		Host.Tap(KeyCode.Alpha5);
		Assert.Equal(40, Globals.instance.progressBattle);
		Assert.True(menu.buttonExpert.interactable);
		Assert.False(menu.buttonMaster.interactable);
		menu.ToggleMode();
		Host.Tap(KeyCode.Alpha8);
		Assert.Equal(70, Globals.instance.progressDuel);
		Assert.Equal(40, Globals.instance.progressBattle);
	}

	[Fact]
	public void ShiftDTwiceAtTheTablePlaysTheTheme()
	{
		StartGame("Dunce");
		AudioSource music = BoomboxManager.instance.audioSource;
		// With Shift held, the first D leaves Gameplay6 playing and only the second starts the
		// theme.
		Host.Press(KeyCode.LeftShift);
		Host.Tap(KeyCode.D);
		Assert.Equal("Gameplay6", music.clip.name);
		Host.Tap(KeyCode.D);
		Assert.Equal("davisanddroztheme", music.clip.name);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void AltWithFDOrTShowsFrameRateDataFolderAndMoveTime()
	{
		StartGame("Dunce");
		Host.Press(KeyCode.LeftAlt);
		Host.Press(KeyCode.T);
		Host.Frame();
		// With Alt and T held before any move, the label says no AI move has been made yet; after
		// a move it shows lastMoveDuration.
		Assert.Equal(new[] { "Most Recent AI Move Duration: No moves have been made yet!" }, Host.guiLabels);
		Host.Release(KeyCode.LeftAlt);
		Host.Release(KeyCode.T);
		Move("Gold Guard L", "A2");
		Host.Press(KeyCode.LeftAlt);
		Host.Press(KeyCode.T);
		Host.Frame();
		Assert.Equal(new[] { "Most Recent AI Move Duration: " + DebugTools.instance.lastMoveDuration + " sec." }, Host.guiLabels);
		// With T, D and F all held, one label is drawn per frame; releasing Alt removes it.
		Host.Press(KeyCode.D);
		Host.Frame();
		Assert.Equal(new[] { "Multisession Data Location: " + dataFolder }, Host.guiLabels);
		Host.Press(KeyCode.F);
		Host.Frame();
		Assert.Equal(new[] { "60 fps (Frame Duration: 17 ms)" }, Host.guiLabels);
		Host.Release(KeyCode.LeftAlt);
		Host.Frame();
		Assert.Empty(Host.guiLabels);
	}

	[Fact]
	public void NewGameButtonsGrowOrShrinkWithTheirSoundsAndShowTheirLabels()
	{
		Scenes.Start();
		GameObject dunce = GameObject.Find("IMG BTN Dunce"), novice = GameObject.Find("IMG BTN Novice");
		Host.PointAt(dunce);
		Host.Frame();
		// The hovered Dunce button scales to 1.008 with its sound; moving to Novice returns Dunce
		// to 1, sets Novice to 0.992 and plays the off sound.
		Assert.Equal(1.008f, dunce.transform.localScale.x);
		Assert.Equal(new[] { "guiMouseOverNewGame" }, Playing());
		Host.PointAt(novice);
		Host.Frame();
		Assert.Equal(1f, dunce.transform.localScale.x);
		Assert.Equal(0.992f, novice.transform.localScale.x);
		Assert.Contains("guiMouseOverNewGameOff", Playing());
		Host.PointAt(GameObject.Find("IMG BTN Toggle View"));
		Assert.True(Label("Toggle View").enabled);
		Assert.Equal(Globals.instance.textShowEngineIndex, Label("Toggle View").text);
		Host.PointAt(null);
		Assert.False(Label("Toggle View").enabled);
	}

	[Fact]
	public void TableAndMenuLabelsShowWhileTheirButtonsAreHovered()
	{
		MainMenuManager menu = MainMenu();
		Host.Frame();
		// Trophies hovered while signed out shows the required label and plays its sound.
		Host.PointAt(menu.buttonTrophies.gameObject);
		Assert.True(Label("Trophies").enabled);
		Assert.Equal(Globals.instance.textGameJoltRequired, Label("Trophies").text);
		Assert.Contains("gameJoltRequired", Playing());
		Host.PointAt(null);
		Assert.False(Label("Trophies").enabled);

		StartGame("2P");
		Move("Gold Guard L", "A2");
		Host.PointAt(GameObject.Find("IMG BTN Undo"));
		Assert.True(Label("Undo").enabled);
		Assert.Contains("guiMouseOver", Playing());
		Host.PointAt(GameObject.Find("IMG BTN Settings"));
		Assert.False(Label("Undo").enabled);
		Assert.True(Label("Settings").enabled);
	}

	[Fact]
	public void TheSettingsButtonBlocksBoardClicksUnderIt()
	{
		TheRexmaster2000 rex = StartGame("Dunce");
		Host.PointAt(GameObject.Find("IMG BTN Settings"));
		// While the settings button is under the pointer, a click on a piece doesn't select it;
		// once the pointer leaves, the same click does.
		Host.Click(GameObject.Find("Gold Guard L"));
		Assert.NotEqual("Gold Guard L", rex.selectedPiece);
		Host.PointAt(null);
		Host.Click(GameObject.Find("Gold Guard L"));
		Assert.Equal("Gold Guard L", rex.selectedPiece);
	}

	[Fact]
	public void AButtonTakesThePointerOnlyOverItsOpaquePixels()
	{
		Scenes.Start();
		GameObject twoPlayer = GameObject.Find("IMG BTN Two-Player");
		// A 2×1 texture with only pixel (1,0) set transparent; the test expects x = 25 to land on
		// it and take no hover, and x = -25 on the other pixel, which plays the hover sound.
		Texture2D texture = new Texture2D(2, 1);
		texture.SetPixel(1, 0, new Color(1f, 1f, 1f, 0f));
		twoPlayer.AddComponent<Image>().sprite = new Sprite { texture = texture };
		twoPlayer.AddComponent<ButtonAlphaManager>();
		Host.mousePosition = new Vector3(25f, 0f, 0f);
		Host.PointAt(twoPlayer);
		Assert.Empty(Playing());
		Host.mousePosition = new Vector3(-25f, 0f, 0f);
		Host.PointAt(twoPlayer);
		Assert.Equal(new[] { "guiMouseOverNewGame" }, Playing());
	}

	[Fact]
	public void MenuCreditsAndTableSongsPlayAndMusicOffKeepsTheClipReady()
	{
		MainMenuManager menu = MainMenu();
		AudioSource music = BoomboxManager.instance.audioSource;
		Assert.Equal("Menu", music.clip.name);
		// With music off, the credits still load their clip but don't play it; turning music on
		// again with the Menu clip back plays it at volume 1, and the table plays at 0.2.
		BoomboxManager.instance.ToggleMusic(true);
		menu.ToggleCredits();
		Assert.Equal("Credits", music.clip.name);
		Assert.False(music.isPlaying);
		BoomboxManager.instance.ToggleMusic(true);
		menu.ToggleCredits();
		Assert.Equal("Menu", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal(1f, music.volume);
		StartGame("Dunce");
		music = BoomboxManager.instance.audioSource;
		Assert.Equal("Gameplay6", music.clip.name);
		Assert.Equal(0.2f, music.volume);
	}

	[Fact]
	public void SixVoicesPlayAtOnceThenTheFirstIsTakenAndSoundsOffSilencesThem()
	{
		Scenes.Start();
		foreach (string sound in new[] { "piecePickUp", "pieceSetDown", "undo", "newGame", "newBattle", "newDuel" })
			PASystemManager.instance.PlaySound(sound);
		// Six sounds fill the pool; a seventh takes the first slot, and an unknown name leaves the
		// count at six.
		Assert.Equal(new[] { "piecePickUp", "pieceSetDown", "undo", "newGame", "newBattle", "newDuel" }, Playing());
		PASystemManager.instance.PlaySound("trumpetWin");
		Assert.Equal("trumpetWin", Playing()[0]);
		PASystemManager.instance.PlaySound("noSuchSound");
		Assert.Equal(6, Playing().Length);
		// With sounds off, PlaySound starts nothing.
		PASystemManager.instance.ToggleSounds();
		PASystemManager.instance.PlaySound("undo");
		Assert.Empty(Playing());
	}

	[Fact]
	public void TheCursorFollowsTheColourAndTheSwap()
	{
		Scenes.Start();
		CursorManager cursors = CursorManager.instance;
		Assert.Same(cursors.goldCursorHD, Host.cursor);
		cursors.ChangeCursor("silver");
		Assert.Same(cursors.silverCursorHD, Host.cursor);
		// An unknown colour leaves the cursor unchanged; swapColours with SetCursor gives the red
		// cursor.
		cursors.ChangeCursor("purple");
		Assert.Same(cursors.silverCursorHD, Host.cursor);
		Globals.instance.swapColours = true;
		cursors.SetCursor();
		Assert.Same(cursors.redCursorHD, Host.cursor);
	}
}
