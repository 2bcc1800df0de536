/*
 * Covers the main menu and the new game menu: their texts, the scene changes with their sounds,
 * fades and music, the credits crawl, quitting, the Game Jolt buttons, opponents unlocked by
 * progress, the view and mode toggles, and starting each kind of game. OpenMainMenu starts the
 * game and loads the main menu afresh each time, so a test can call it again to begin from a clean
 * menu. Music() always reads the boombox's current source.
 */
using System.IO;
using GameJolt.API.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : World
{
	static MainMenuManager OpenMainMenu()
	{
		Scenes.Start();
		SceneManager.LoadScene("2 Main Menu");
		Host.Run(0.5f);
		return MainMenuManager.instance;
	}

	static AudioSource Music() { return BoomboxManager.instance.audioSource; }

	[Fact]
	public void MainMenuShowsItsTexts()
	{
		MainMenuManager menu = OpenMainMenu();
		Assert.Equal(Globals.instance.textTutorial, menu.textBTNWatchTutorial.text);
		Assert.Equal(Globals.instance.textNewGame, menu.textBTNNewGame.text);
		Assert.Equal(Globals.instance.textGameJoltSignIn, menu.textBTNGameJolt.text);
		Assert.Equal(Globals.instance.textShowCredits, menu.textBTNCredits.text);
		Assert.Equal(Globals.instance.textQuitRex, menu.textBTNQuit.text);
		Assert.Equal(menu.credits.text, menu.textCreditsCrawl.text);
		Assert.Equal("Menu", Music().clip.name);
		// Once the menu has settled, the transition image is off.
		Assert.False(SceneTransitionManager.instance.img.enabled);
	}

	[Fact]
	public void TutorialAndNewGameChangeSceneWithTheirSoundAndFade()
	{
		MainMenuManager menu = OpenMainMenu();
		// Going to the new game menu fades the screen in under 0.2 s while the music stays at full
		// volume.
		menu.FireSceneEnd("4 New Game Menu");
		Assert.Contains("newGame", Playing());
		Assert.True(SceneTransitionManager.instance.img.enabled);
		Host.Run(0.2f);
		Assert.True(SceneTransitionManager.instance.img.color.a > 0.5f);
		Assert.Equal(1f, Music().volume);
		Assert.True(Host.RunUntil(() => Globals.instance.currentScene == "4 New Game Menu", 1f));

		menu = OpenMainMenu();
		// Going to the tutorial instead dips the music below half, switches to the Tutorial song,
		// and turns the fade image off after the scene loads.
		menu.FireSceneEnd("3 Tutorial");
		Assert.Contains("tutorialBell", Playing());
		Host.Run(0.2f);
		Assert.True(Music().volume < 0.5f);
		Assert.True(Host.RunUntil(() => TutorialManager.instance != null, 1f));
		Assert.Equal("Tutorial", Music().clip.name);
		Assert.True(Host.RunUntil(() => !SceneTransitionManager.instance.img.enabled, 1f));
	}

	[Fact]
	public void CreditsCrawlToggleSwitchesTheSong()
	{
		MainMenuManager menu = OpenMainMenu();
		// Opening the credits plays settingsShow and switches to the Credits song; after one
		// second the sprite sits at -50, the backdrop alpha is 0.8 and the crawl has risen 26
		// units.
		menu.ToggleCredits();
		Assert.Contains("settingsShow", Playing());
		Assert.Equal("Credits", Music().clip.name);
		float start = menu.rectTransformCreditsCrawl.anchoredPosition.y;
		Host.Run(1f);
		Assert.Equal(-50f, menu.rectTransformCreditsSprite.anchoredPosition.y);
		Assert.Equal(0.8f, menu.rectTransformCreditsBackdrop.GetComponent<UnityEngine.UI.Image>().color.a, 3);
		Assert.Equal(start + 26f, menu.rectTransformCreditsCrawl.anchoredPosition.y, 0);
		Assert.Equal(Globals.instance.textHideCredits, menu.textBTNCredits.text);

		// Closing the credits puts the sprite back at 518 and the Menu song back on.
		menu.ToggleCredits();
		Host.Run(1f);
		Assert.Equal("Menu", Music().clip.name);
		Assert.Equal(518f, menu.rectTransformCreditsSprite.anchoredPosition.y);
		Assert.Equal(Globals.instance.textShowCredits, menu.textBTNCredits.text);
	}

	[Fact]
	public void QuitPlaysTheBackDrumWritesTheQuitReportAndQuits()
	{
		MainMenuManager menu = OpenMainMenu();
		// The quit waits on the drum: the host hasn't quit at 0.5 s but has by 0.7 s, and the quit
		// report is written by then.
		menu.QuitGame();
		Assert.Contains("backDrum", Playing());
		Host.Run(0.5f);
		Assert.False(Host.quit);
		Host.Run(0.2f);
		Assert.True(Host.quit);
		Assert.Contains("REX QUIT SUCCESS REPORT", File.ReadAllText(Path.Combine(dataFolder, "rex.quit")));
	}

	[Fact]
	public void GameJoltLabelAndButtonsFollowSignIn()
	{
		MainMenuManager menu = OpenMainMenu();
		Assert.False(menu.buttonTrophies.interactable);
		Assert.False(menu.buttonLeaderboards.interactable);

		menu.SocialSignIn();
		GameJolt.UI.Controllers.SignInWindow window = MonoSingleton<GameJolt.UI.Manager>.Instance.signInWindow;
		window.userName = "player";
		window.token = "token";
		GameObject.Find("GameJoltAssistant").GetComponent<GameJoltAssistant>().SignInAttempt();
		// The menu's label and buttons update a frame after sign-in or sign-out, not at once.
		Host.Frame();
		Assert.Equal(Globals.instance.textGameJoltSignOut, menu.textBTNGameJolt.text);
		Assert.True(menu.buttonTrophies.interactable);
		Assert.True(menu.buttonLeaderboards.interactable);
		Assert.True(menu.imageTrophiesShadow.enabled);

		menu.SocialSignIn();
		Host.Frame();
		Assert.Equal(Globals.instance.textGameJoltSignIn, menu.textBTNGameJolt.text);
		Assert.False(menu.buttonTrophies.interactable);
		Assert.False(menu.imageLeaderboardsShadow.enabled);
	}

	[Fact]
	public void OpponentsAndMedalsFollowProgress()
	{
		NewGameMenuManager menu = Scenes.Start();
		// With battle progress 35, Jockey is open and Expert locked; Apprentice shows a gold
		// bezel, Jockey silver with the silver text ramp, and Expert steel.
		Globals.instance.progressBattle = 35;
		Host.Frame();
		Assert.True(menu.buttonJockey.interactable);
		Assert.False(menu.buttonExpert.interactable);
		Assert.Equal(menu.spriteEnemyJockey, menu.imgJockey.sprite);
		Assert.Equal(menu.spriteEnemyExpertOff, menu.imgExpert.sprite);
		Assert.Equal(menu.spriteEnemyBezelGold, menu.imgApprenticeBezel.sprite);
		Assert.Equal(menu.spriteEnemyBezelSilver, menu.imgJockeyBezel.sprite);
		Assert.Equal(menu.rampSilver, menu.txtJockey.colorGradientPreset);
		Assert.Equal(menu.spriteEnemyBezelSteel, menu.imgExpertBezel.sprite);
	}

	[Fact]
	public void ToggleViewAndToggleMode()
	{
		NewGameMenuManager menu = Scenes.Start();
		Globals.instance.progressBattle = 80;
		Globals.instance.progressDuel = 10;
		Host.Frame();
		Assert.Equal(Globals.instance.textDunceFlavour, menu.txtDunce.text);
		Assert.Equal(Globals.instance.textShowDuel, menu.labelToggleMode.text);

		// Toggling the view swaps each opponent text from flavour to depth and plays a page-turn
		// sound.
		menu.ToggleView();
		Host.Frame();
		Assert.Contains("pageTurn1", Playing());
		Assert.Equal(Globals.instance.textDunceDepth, menu.txtDunce.text);
		Assert.Equal(Globals.instance.textShowOpponents, menu.labelToggleView.text);

		// Duel mode reads duel progress, 10 here, so only Novice is open even though battle
		// progress is 80.
		menu.ToggleMode();
		Host.Frame();
		Assert.Contains("modeChange1", Playing());
		Assert.Equal(Globals.instance.textDuelMode, menu.txtMode.text);
		Assert.Equal(Globals.instance.textShowBattle, menu.labelToggleMode.text);
		Assert.Equal(menu.spriteBattle, menu.imgButtonToggleMode.sprite);
		Assert.True(menu.buttonNovice.interactable);
		Assert.False(menu.buttonApprentice.interactable);

		Host.Run(3.5f);
		string[] prefs = File.ReadAllLines(Path.Combine(dataFolder, "rex.prefs"));
		Assert.Equal("True", prefs[13]);
		Assert.Equal("False", prefs[14]);
	}

	[Fact]
	public void StartNewGameForEachOpponentAndTwoPlayers()
	{
		string[] types = { "Dunce", "Novice", "Apprentice", "Jockey", "Expert", "Master", "Grandmaster", "Champion", "2P" };
		for (int i = 0; i < types.Length; i++)
		{
			Scenes.Start().StartNewGame(types[i]);
			Assert.Equal(types[i] != "2P", Globals.instance.singlePlayer);
			// Difficulty is the type's index minus one, so Dunce gives -1, Novice 0 and Champion
			// 6; 2P gives 0 and clears singlePlayer.
			Assert.Equal(types[i] == "2P" ? 0 : i - 1, Globals.instance.difficulty);
			Assert.Contains("newBattle", Playing());
			Host.Run(0.2f);
			Assert.True(Music().volume < 0.5f);
			Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null, 1f));
			// Table music is named Gameplay followed by the current song number.
			Assert.Equal("Gameplay" + Globals.instance.song, Music().clip.name);
		}
	}

	[Fact]
	public void BackToTheMainMenu()
	{
		Scenes.Start().BackToMainMenu();
		Assert.Contains("backDrum", Playing());
		Host.Run(0.2f);
		// Leaving for the main menu dips the music below half, then the Menu song plays at full
		// volume.
		Assert.True(Music().volume < 0.5f);
		Assert.True(Host.RunUntil(() => MainMenuManager.instance != null, 1f));
		Assert.Equal("Menu", Music().clip.name);
		Assert.Equal(1f, Music().volume);
	}
}
