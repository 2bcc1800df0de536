/*
 * Checks that preferences written after a change are read back on the next start, and that a
 * missing or unusable preferences file is rewritten with the defaults. Also checks that saves wait
 * three seconds after the last request, that progress is kept for both modes, and that the boot
 * and quit reports share their sections. Frames are driven through Host.Run so delayed saves can
 * fire.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FilesTests : World
{
	/// <summary>
	/// Fifteen values, one per line, as a fresh preferences file holds them.
	/// </summary>
	static readonly string[] defaults = { "True", "True", "True", "False", "False", "True", "0", "False", "6", "60", "0", "0", "?", "False", "True" };

	string Prefs { get { return Path.Combine(dataFolder, "rex.prefs"); } }

	[Fact]
	public void PrefsReadBackAsWritten()
	{
		Scenes.Start();
		Globals g = Globals.instance;
		g.qualityHigh = g.soundsOn = g.titlesOn = g.battleMode = false;
		g.battleMessageSeen = g.swapColours = g.toggleView = true;
		g.pieceType = 2;
		g.song = 3;
		g.camX = 42.5f;
		g.camY = -10f;
		g.camZoom = 3f;
		g.language = "german";
		FileIOManager.instance.SavePrefs();
		// Runs past the three-second save delay, so the file exists before the restart below reads
		// it.
		Host.Run(3.1f);

		Scenes.Start();
		g = Globals.instance;
		Assert.False(g.qualityHigh || g.soundsOn || g.titlesOn || g.battleMode);
		Assert.True(g.musicOn && g.battleMessageSeen && g.swapColours && g.toggleView);
		Assert.False(g.duelMessageSeen);
		Assert.Equal((2, 3, 42.5f, -10f, 3f, "german"), (g.pieceType, g.song, g.camX, g.camY, g.camZoom, g.language));
	}

	[Fact]
	public void MissingOrBadPrefsAreReplacedByTheDefaults()
	{
		Scenes.Start();
		Assert.Equal(defaults, File.ReadAllLines(Prefs));

		string[] bad = (string[])defaults.Clone();
		bad[1] = "False";
		// With a 9 at index 8, loading restores the whole file to the defaults, index 1 included,
		// and musicOn reads true.
		bad[8] = "9";
		File.WriteAllLines(Prefs, bad);
		FileIOManager.instance.LoadPrefs();
		Assert.True(Globals.instance.musicOn);
		Assert.Equal(defaults, File.ReadAllLines(Prefs));

		// With only fourteen lines, song keeps the 2 set in memory, yet the file is rewritten in
		// full with the defaults.
		File.WriteAllLines(Prefs, defaults[0..14]);
		Globals.instance.song = 2;
		FileIOManager.instance.LoadPrefs();
		Assert.Equal(2, Globals.instance.song);
		Assert.Equal(defaults, File.ReadAllLines(Prefs));
	}

	[Fact]
	public void SavePrefsWritesOnceThreeSecondsAfterTheLastChange()
	{
		Scenes.Start();
		File.Delete(Prefs);
		FileIOManager.instance.SavePrefs();
		Host.Run(2f);
		Globals.instance.song = 1;
		FileIOManager.instance.SavePrefs();
		// The second request at 2 s restarts the wait, so nothing exists at 4 s; the write lands
		// by 5.1 s, three seconds later, with song 1 at index 8.
		Host.Run(2f);
		Assert.False(File.Exists(Prefs));
		Host.Run(1.1f);
		Assert.Equal("1", File.ReadAllLines(Prefs)[8]);
		File.Delete(Prefs);
		Host.Run(5f);
		Assert.False(File.Exists(Prefs));
	}

	[Fact]
	public void ProgressReadsBackForBothModes()
	{
		Scenes.Start();
		Globals.instance.progressBattle = 45;
		Globals.instance.progressDuel = 5;
		FileIOManager.instance.SaveProgress();
		Globals.instance.progressBattle = Globals.instance.progressDuel = 0;
		FileIOManager.instance.LoadProgress();
		Assert.Equal(45, Globals.instance.progressBattle);
		Assert.Equal(5, Globals.instance.progressDuel);

		Scenes.Start();
		Assert.Equal(45, Globals.instance.progressBattle);
		Assert.Equal(5, Globals.instance.progressDuel);
	}

	[Fact]
	public void BootAndQuitReportsHoldTheirSections()
	{
		StartGame("Expert");
		Globals.instance.progressDuel = 30;
		Globals.instance.swapColours = true;
		FileIOManager.instance.WriteSystemReport(false);
		FileIOManager.instance.WriteSystemReport(true);

		string boot = File.ReadAllText(Path.Combine(dataFolder, "rex.boot"));
		string quit = File.ReadAllText(Path.Combine(dataFolder, "rex.quit"));
		Assert.Contains("REX BOOT SUCCESS REPORT", boot);
		Assert.Contains("REX QUIT SUCCESS REPORT", quit);
		foreach (string line in new[] { "=== SYSTEM", "graphicsDeviceName:\t\tnone", "=== PREFS", "Player is Gold:\t\t\tFalse", "Gameplay Track:\t\t\t6", "=== PROGRESS", "Duel Mode Score:\t\t30", "=== SESSION VARS", "Difficulty:\t\t\t3", "Current Scene:\t\t\t5 Table", "END OF REPORT" })
			Assert.Contains(line, quit);
		// Every line from the fourth on must match, so the two reports differ only in their first
		// three lines.
		Assert.Equal(boot.Split('\n')[3..], quit.Split('\n')[3..]);
	}
}
