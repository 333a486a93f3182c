using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as a player does.
/// </summary>
public static class Game
{
	public static StringWriter Log;

	/// <summary>
	/// Builds the scene afresh on a page of a mode, sound on, a fresh player with 500 coins.
	/// </summary>
	public static void Load(GameState state, GameMode mode)
	{
		GameData.gameState = state;
		GameData.curMode = mode;
		GameData.isSound = true;
		GameData.saveCoinCount(500);
		GameData.curSelectedGun = GameData.curSelectedMainGun;
		Player.bSight = false;
		Player.lifeValue = 100;
		Egg.bHasEgg = false;
		Log = new StringWriter();
		Console.SetOut(Log);
		Scene.Build();
	}

	/// <summary>
	/// Starts a match of that mode with PlayFC, as from the equipment page.
	/// </summary>
	public static void StartMatch(GameMode mode)
	{
		Load(GameState.QEQUIPPED, mode);
		Click("PlayFC");
	}

	/// <summary>
	/// Taps each button in turn, a frame after each.
	/// </summary>
	public static void Click(params string[] names)
	{
		foreach (string name in names)
		{
			Assert.True(Scene.Click(name), "no visible button " + name);
			Host.Frame(Scene.FrameTime);
		}
	}

	public static string Text(string name)
	{
		return Scene.Find<UILabel>(name).text;
	}

	public static bool Shown(string name)
	{
		return Scene.Find<Transform>(name) != null;
	}

	public static bool Playing(string clip)
	{
		return Scene.Print().Contains("sound: " + clip + Environment.NewLine);
	}

	/// <summary>
	/// What the stand-ins and the Messenger have logged since the scene was built.
	/// </summary>
	public static bool Logged(string line)
	{
		return Log.ToString().Contains(line + Environment.NewLine);
	}
}
