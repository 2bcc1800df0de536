using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: builds the permanent objects and the new game menu, loads prefs and progress, starts
/// a game against the opponent named on the command line, then plays what standard input says.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string opponent = args.Length > 0 ? args[0] : "Dunce";
		NewGameMenuManager menu = Scenes.Start(Environment.TickCount);
		menu.StartNewGame(opponent);
		Host.RunUntil(() => TheRexmaster2000.instance != null && Scenes.Idle());
		TheRexmaster2000 rex = TheRexmaster2000.instance;
		string shown = Board(rex);
		Console.WriteLine(shown);

		string line;
		while (!rex.gameOver && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "alt+c")
			{
				Host.Press(KeyCode.LeftAlt);
				Host.Tap(KeyCode.C);
				Host.Release(KeyCode.LeftAlt);
			}
			else if (GameObject.Find(line) != null)
			{
				Host.Click(GameObject.Find(line));
			}
			else
			{
				Console.WriteLine("No object named '" + line + "'.");
				continue;
			}
			// Runs the game until it waits for input again, printing the board at each change.
			float end = Time.time + 120f;
			do
			{
				Host.Frame();
				string now = Board(rex);
				if (now != shown) Console.WriteLine(shown = now);
			} while (!Scenes.Idle() && Time.time < end);
		}
		if (rex.gameOver)
		{
			Host.RunUntil(() => rex.endingType != null);
			Console.WriteLine("Game over: " + rex.endingType);
		}
	}

	/// <summary>Row 5 (red's side) on top; upper case gold, lower case red.</summary>
	public static string Board(TheRexmaster2000 rex)
	{
		string[] positions = { rex.goldGuardLpos, rex.goldPriestLpos, rex.goldKingpos, rex.goldPriestRpos, rex.goldGuardRpos,
			rex.redGuardLpos, rex.redPriestLpos, rex.redKingpos, rex.redPriestRpos, rex.redGuardRpos };
		StringBuilder text = new StringBuilder();
		for (int row = 5; row >= 1; row--)
		{
			text.Append(row).Append(' ');
			foreach (char column in "ABCDE")
			{
				int i = Array.IndexOf(positions, column + row.ToString());
				text.Append(i < 0 ? '.' : "GPKPGgpkpg"[i]);
			}
			text.Append('\n');
		}
		return text.Append("  ABCDE").ToString();
	}
}
