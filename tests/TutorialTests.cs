/*
 * Tests the tutorial scene, which is opened by starting the game and then loading "3 Tutorial".
 * Clicks on the board advance the numbered steps. Captions slide in on two marquees that take
 * turns, and Caption picks whichever one sits at x 0. The tests check the music, caption text,
 * trophy award, leaving to the main menu, spinning the board with a right-drag and drawing the
 * pieces in swapped colours.
 */
using GameJolt.API.Core;
using GameJolt.API.Objects;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : World
{
	static TutorialManager OpenTutorial()
	{
		Scenes.Start();
		SceneManager.LoadScene("3 Tutorial");
		Host.Run(0.5f);
		return TutorialManager.instance;
	}

	/// <summary>The caption in view (x 0) for the step; odd steps use the second marquee.</summary>
	static string Caption(TutorialManager tutorial)
	{
		// The first marquee at x 0 means its text is the one in view. Otherwise the second marquee
		// is in view.
		return tutorial.firstMarquee.anchoredPosition.x == 0f ? tutorial.textFirstMarquee.text : tutorial.textSecondMarquee.text;
	}

	[Fact]
	public void ClicksWalkTheThirteenStepsWithCaptionsTrophyAndLeave()
	{
		TutorialManager tutorial = OpenTutorial();
		// A signed-in user is set so that the trophy at the end is recorded under "player" in
		// Service.trophies.
		MonoSingleton<GameJolt.API.Manager>.Instance.CurrentUser = new User("player", "token");
		Assert.Equal("Tutorial", BoomboxManager.instance.audioSource.clip.name);
		Assert.Equal(Globals.instance.textTutorialLine0, Caption(tutorial));

		// Not over the GUI, not with the settings pane out.
		Host.PointAt(SettingsManager.instance.buttonSettings.gameObject);
		Host.Click(null);
		// The pointer is cleared before the settings pane opens, so that the second click is
		// refused because of the pane and not because of the hover.
		Host.PointAt(null);
		SettingsManager.instance.ToggleSettings(true);
		Host.Run(0.5f);
		Host.Click(null);
		SettingsManager.instance.ToggleSettings(false);
		Host.Run(0.5f);
		Assert.Equal(0, tutorial.tutorialStep);

		// Step 0 is already shown, so twelve clicks cover the remaining steps up to 12.
		for (int step = 1; step <= 12; step++)
		{
			Host.Click(null);
			Assert.True(tutorial.tweening);
			// A click while the step runs is ignored.
			Host.Click(null);
			Assert.Equal(step, tutorial.tutorialStep);
			// A step can take up to 15 seconds. The extra 0.3 seconds lets the new caption slide
			// fully into place.
			Assert.True(Host.RunUntil(() => !tutorial.tweening, 15f));
			Host.Run(0.3f);
			// The expected caption is found by reflection on the Globals field named
			// textTutorialLine followed by the step number.
			Assert.Equal(typeof(Globals).GetField("textTutorialLine" + step).GetValue(Globals.instance), Caption(tutorial));
			if (step == 11) Assert.Equal(270f, tutorial.redGuardLeft.transform.localEulerAngles.y);
		}
		// Finishing the last step awards the trophy with this id to the signed-in user and removes
		// the tutorial board.
		Assert.Contains(74608, Service.trophies["player"]);
		Assert.Equal(Globals.instance.textTutorialEnd, tutorial.textContinue.text);
		Assert.Null(GameObject.Find("BOARD Tutorial"));

		// A click after the end leaves for the main menu within 2 seconds and takes the tutorial
		// hover handler off the settings button.
		Host.Click(null);
		Assert.Contains("backDrum", Playing());
		Assert.True(Host.RunUntil(() => MainMenuManager.instance != null, 2f));
		Assert.Null(SettingsManager.instance.buttonSettings.GetComponent<TutorialMouseoverManager>());
	}

	[Fact]
	public void MainMenuButtonLeaves()
	{
		TutorialManager tutorial = OpenTutorial();
		GameObject button = GameObject.Find("IMG BTN Main Menu");
		Host.PointAt(button);
		// Hovering the main menu button sets the GUI flag and shows its label, so clicking it does
		// not advance a step.
		Assert.True(tutorial.mouseOverGUI);
		Assert.True(tutorial.labelMainMenu.enabled);
		Host.Click(button);
		Assert.Equal(0, tutorial.tutorialStep);

		tutorial.LeaveTutorial();
		Assert.Contains("backDrum", Playing());
		Assert.True(Host.RunUntil(() => MainMenuManager.instance != null, 2f));
		Assert.Equal("Menu", BoomboxManager.instance.audioSource.clip.name);
	}

	[Fact]
	public void RightDragSpinsTheBoard()
	{
		TutorialManager tutorial = OpenTutorial();
		Host.SetAxis("Mouse X", 3f);
		Host.Run(0.5f);
		// Mouse movement without the right button held leaves the board unturned.
		Assert.Equal(0f, tutorial.boardDisplay.transform.localEulerAngles.y);

		Host.MouseDown(1);
		Host.Frames(30);
		Host.MouseUp(1);
		Host.Frames(5);
		float yaw = tutorial.boardDisplay.transform.localEulerAngles.y;
		Assert.Equal(-150f, yaw, 2);
		// The skybox rotation follows the board as 360 minus its yaw.
		Assert.Equal(360f - yaw, tutorial.sky.floats["_Rotation"], 2);
		Assert.Equal(0, tutorial.tutorialStep);
	}

	[Fact]
	public void RedPlayerTutorialDrawsTheSwappedPiecesAndSwapsBackWhileTheBoardIsAway()
	{
		Scenes.Start();
		// The flag is set before the scene loads, so gold's pieces are built with red's meshes.
		Globals.instance.swapColours = true;
		SceneManager.LoadScene("3 Tutorial");
		Host.Run(0.5f);
		TutorialManager tutorial = TutorialManager.instance;
		Assert.Equal("Tutorial", BoomboxManager.instance.audioSource.clip.name);
		Assert.Same(PieceStyleManager.instance.meshRedKing, tutorial.goldKing.GetComponent<MeshFilter>().mesh);
		Assert.Same(PieceStyleManager.instance.meshRedKing, tutorial.kingDisplay1.GetComponent<MeshFilter>().mesh);

		// The swap still reaches the pieces while their board is inactive.
		tutorial.boardDisplay.SetActive(false);
		PieceStyleManager.instance.SwapColours();
		Assert.Same(PieceStyleManager.instance.meshGoldKing, tutorial.goldKing.GetComponent<MeshFilter>().mesh);
	}
}
