using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, with the application data folder pointed at a new
/// temporary folder.
/// </summary>
public abstract class World
{
	protected readonly string dataFolder;

	protected World()
	{
		dataFolder = Path.Combine(Path.GetTempPath(), "rex-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataFolder);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dataFolder);
		Host.Reset();
	}

	/// <summary>The clip names of the sound-pool voices that are playing now.</summary>
	protected static string[] Playing()
	{
		return Array.ConvertAll(Array.FindAll(PASystemManager.instance.GetComponents<AudioSource>(), a => a.isPlaying), a => a.clip.name);
	}

	/// <summary>Starts a single-player or two-player game from the new game menu and waits until the first side may click.</summary>
	protected static TheRexmaster2000 StartGame(string opponent, int seed = 0)
	{
		Scenes.Start(seed).StartNewGame(opponent);
		Assert.True(Host.RunUntil(() => TheRexmaster2000.instance != null && Scenes.Idle()));
		// The table's Start runs in the frame after it is built.
		Host.Frame();
		return TheRexmaster2000.instance;
	}

	/// <summary>Clicks a piece, then a square, and runs until the table waits for input again.</summary>
	protected static void Move(string piece, string square)
	{
		Host.Click(GameObject.Find(piece));
		Host.Click(GameObject.Find(square));
		Assert.True(Host.RunUntil(Scenes.Idle));
	}
}
