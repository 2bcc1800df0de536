/*
 * Exercises the Game Jolt features through the social, main-menu and assistant entry points.
 * Service.trophies maps a user name to the trophy ids they hold and Service.scores maps a table id
 * to the score strings posted to it; assertions read these to see what the game sent. Playing()
 * gives the names of the sounds currently playing, so each step also checks its sound. SignIn is
 * the shared path into a signed-in state for every test except the one that walks sign-in by hand.
 */
using System.Collections.Generic;
using System.Linq;
using GameJolt.API.Core;
using UnityEngine;
using Xunit;

public class GameJoltTests : World
{
	/// <summary>
	/// Looked up on each access, so it always resolves the current UI manager singleton.
	/// </summary>
	static GameJolt.UI.Manager UI { get { return MonoSingleton<GameJolt.UI.Manager>.Instance; } }

	/// <summary>
	/// Found by object name on every use, so the assistant is looked up again after a scene change.
	/// </summary>
	static GameJoltAssistant Assistant { get { return GameObject.Find("GameJoltAssistant").GetComponent<GameJoltAssistant>(); } }

	/// <summary>
	/// An unknown user gives a fresh empty set, which lets asserts use Contains or compare lists
	/// without a null check; the set isn't stored back.
	/// </summary>
	static HashSet<int> Held(string user) { return Service.trophies.TryGetValue(user, out HashSet<int> held) ? held : new HashSet<int>(); }

	/// <summary>Presses the sign-in button, types the name and token, submits, and lets the sounds end.</summary>
	static void SignIn(string user)
	{
		SocialManager.instance.SignIn();
		UI.signInWindow.userName = user;
		UI.signInWindow.token = "token";
		Assistant.SignInAttempt();
		Host.Run(2f);
	}

	[Fact]
	public void SignInAndOutFromTheMainMenu()
	{
		Scenes.Start();
		MainMenuManager menu = Scenes.MainMenu();
		Host.Frame();
		// Seeds three trophies for the user before sign-in so that, one frame after a successful
		// sign-in, trophy 74627 is expected to be added as well.
		Service.trophies["rex"] = new HashSet<int> { 74626, 74625, 74624 };

		menu.SocialSignIn();
		Assert.True(UI.signInWindow.gameObject.activeSelf);
		Assert.Contains("gameJoltSignIn", Playing());
		Assert.True(GameJoltManager.instance.GetComponent<AudioSource>().isPlaying);

		// The first attempt has a name but no token, so it fails with the error sound and the
		// window stays open; adding the token makes the next attempt succeed.
		UI.signInWindow.userName = "rex";
		Assistant.SignInAttempt();
		Assert.Contains("gameJoltSignInError", Playing());
		Assert.True(UI.signInWindow.gameObject.activeSelf);

		UI.signInWindow.token = "token";
		Assistant.SignInAttempt();
		Assert.False(UI.signInWindow.gameObject.activeSelf);
		Assert.Contains("gameJoltSignInSuccess", Playing());
		Assert.Contains("gameJoltThunder", Playing());
		Assert.Equal("Signed in as REX", UI.notifications.Last());
		Host.Frame();
		Assert.Contains(74627, Held("rex"));

		// Called again while signed in, the same menu action signs out, clearing CurrentUser.
		menu.SocialSignIn();
		Assert.Null(MonoSingleton<GameJolt.API.Manager>.Instance.CurrentUser);
		Assert.Contains("gameJoltSignOut", Playing());
		Assert.Equal("Signed out of Game Jolt", UI.notifications.Last());
	}

	[Fact]
	public void FirstPlaysAndTutorialEarnTrophiesOnce()
	{
		NewGameMenuManager newGame = Scenes.Start();
		// Before any sign-in, earning a trophy records nothing at all.
		SocialManager.instance.EarnTrophy("tutorial");
		Assert.Empty(Service.trophies);

		SignIn("rex");
		SocialManager.instance.EarnTrophy("tutorial");
		Assert.Contains("gameJoltTrophy", Playing());
		// After the first award's sound has ended, a second award of the same trophy plays no
		// trophy sound, so each trophy is granted once.
		Host.Run(2f);
		SocialManager.instance.EarnTrophy("tutorial");
		Assert.DoesNotContain("gameJoltTrophy", Playing());

		// Starting a Dunce game and then a two-player game each award a trophy a frame after the
		// table appears; with the tutorial one the user ends up holding exactly five ids.
		newGame.StartNewGame("Dunce");
		Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null));
		Host.Frame();
		Assert.Contains("gameJoltTrophy", Playing());
		TableManager.instance.GoToNewGameMenu();
		Assert.True(Host.RunUntil(() => GameObject.Find("SCENE MGMT New Game Menu") != null));
		newGame = GameObject.Find("SCENE MGMT New Game Menu").GetComponent<NewGameMenuManager>();
		newGame.ToggleMode();
		newGame.StartNewGame("2P");
		Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null));
		Host.Frame();
		Assert.Equal(new[] { 74606, 74607, 74608, 74609, 74610 }, Held("rex").OrderBy(id => id));
	}

	[Fact]
	public void KillTrophiesEarnTheSetsAndTheMaster()
	{
		Scenes.Start();
		SignIn("rex");
		// Three victims times three killers gives nine checks, each playing the trophy sound; a
		// frame runs after each victim so awards for that round are settled before the next.
		foreach (string victim in new[] { "guard", "priest", "king" })
		{
			foreach (string killer in new[] { "Gold Guard L", "Gold Priest R", "Gold King" })
			{
				SocialManager.instance.KillTrophyCheck(victim, killer);
				Assert.Contains("gameJoltTrophy", Playing());
			}
			Host.Frame();
		}
		// The thirteen ids include more than the nine single kills, so completed sets and a final
		// award are granted too.
		Assert.Equal(new[] { 74600, 74605, 74624, 74625, 74626, 74627, 74628, 74630, 74631, 74639, 74640, 74641, 74642 }, Held("rex").OrderBy(id => id));
	}

	[Fact]
	public void SinglePlayerWinSendsItsScore()
	{
		NewGameMenuManager newGame = Scenes.Start();
		SignIn("rex");
		newGame.StartNewGame("Dunce");
		Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null && Scenes.Idle()));
		TheRexmaster2000 rex = TheRexmaster2000.instance;
		// One move before the winning GameEnd makes the posted score read "1 Moves"; two frames
		// let it reach table 215542 and raise the notification.
		Move("Gold Guard L", "A2");
		rex.GameEnd(true, "defeat", 0f);
		Host.Frames(2);
		Assert.Equal(new[] { "rex: Victory in 1 Moves" }, Service.scores[215542]);
		Assert.Equal("Score added to Leaderboard", UI.notifications.Last());
	}

	[Fact]
	public void TrophiesAndLeaderboardsWindowsAndTyping()
	{
		Scenes.Start();
		MainMenuManager menu = Scenes.MainMenu();
		SignIn("rex");
		menu.SocialTrophies();
		Assert.True(UI.trophiesWindow.gameObject.activeSelf);
		Assert.Contains("gameJoltTrophy", Playing());
		// Closing a window by name hides it and plays settingsHide.
		Assistant.CloseModal("trophies");
		Assert.False(UI.trophiesWindow.gameObject.activeSelf);
		Assert.Contains("settingsHide", Playing());
		menu.SocialLeaderboards();
		Assert.True(UI.leaderboardsWindow.gameObject.activeSelf);
		Assistant.CloseModal("leaderboards");
		Assert.False(UI.leaderboardsWindow.gameObject.activeSelf);

		menu.SocialSignIn();
		Assistant.Typing();
		Assert.Contains("gameJoltTypewriter", Playing());
	}
}
