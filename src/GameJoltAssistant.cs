/*
 * Wires Game Jolt UI windows to sound effects. Sign-in submits with a callback that plays an error
 * sound when its flag is true. CloseModal plays a hide sound, then dismisses the named window and
 * ignores other names.
 */
using UnityEngine;
using GameJolt.API;
using GameJolt.UI.Controllers;

public class GameJoltAssistant : MonoBehaviour
{
	public SignInWindow signInWindow;
	public LeaderboardsWindow leaderboardsWindow;
	public TrophiesWindow trophiesWindow;

	public void SignInAttempt()
	{
		signInWindow.Submit(delegate(bool errorHorn)
		{
			if(errorHorn == true)
				PASystemManager.instance.PlaySound("gameJoltSignInError");
		});
	}

	public void Typing()
	{
		PASystemManager.instance.PlaySound("gameJoltTypewriter");
	}

	public void CloseModal(string modal)
	{
		PASystemManager.instance.PlaySound("settingsHide");

		if(modal == "leaderboards")
			leaderboardsWindow.Dismiss(true);
		else if(modal == "trophies")
			trophiesWindow.Dismiss(true);
	}
}
