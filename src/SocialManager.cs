/*
 * Routes sign-in, scores, trophies and leaderboards to a social back end chosen by the socialType
 * string. Only the exact value "GameJolt" forwards anything, to GameJoltManager; "Game Center" and
 * any other value make every call do nothing.
 */
using UnityEngine;
using GameJolt.API;
using GameJolt.API.Objects;

public class SocialManager : MonoBehaviour
{
	public static SocialManager instance;
	public string socialType = "GameJolt";

	void Awake()
	{
		instance = this;
	}
	
	public void SignIn()
	{
		// Matching is exact and case-sensitive, as for any C# string switch.
		switch (socialType)
		{
			case "GameJolt":
				GameJoltManager.instance.MainMenuSignInButton();
				break;
			case "Game Center":
				break;
		}
	}
	
	public void RecordHighScore(int score)
	{
		switch (socialType)
		{
			case "GameJolt":
				GameJoltManager.instance.SubmitScore(score);
				break;
		}
	}
	
	public void EarnTrophy(string trophy)
	{
		switch (socialType)
		{
			case "GameJolt":
				GameJoltManager.instance.EarnTrophy(trophy);
				break;
		}
	}
	#region GameJolt-specific
	public void KillTrophyCheck(string victim, string killer)
	{
		switch (socialType)
		{
			case "GameJolt":
				GameJoltManager.instance.KillTrophyCheck(victim, killer);
				break;
		}
	}
	
	public void ShowTrophies()
	{
		switch (socialType)
		{
			case "GameJolt":
				GameJoltManager.instance.ShowTrophies();
				break;
		}
	}
	#endregion
	
	public void ShowLeaderboards()
	{
		switch (socialType)
		{
			case "GameJolt":
				GameJoltManager.instance.ShowLeaderboards();
				break;
		}
	}
}
