using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh host with the game's scenes registered and nothing saved.
/// </summary>
public abstract class Game
{
	protected Game ()
	{
		Host.Reset ();
		Scenes.Register ();
		PlayerPositionManager.currentLevel = 0;
		TruckSwitchManager.SELECTED_TRUCK = 0;
		QUATENEX.PLAYER_CASH = 0;
	}

	protected static T Find<T> () where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T> ();

	protected static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Host.Step (2);
	}

	/// <summary>
	/// Opens the level and presses ready; the truck then stands at its spawn point.
	/// </summary>
	protected static GameManager Play ()
	{
		Load (Scenes.Gameplay);
		GameManager game = Find<GameManager> ();
		game.readForGame ();
		Host.Run (0.5f);
		return game;
	}

	/// <summary>
	/// Stops in the pickup station until the passengers are seated, then closes the gate.
	/// </summary>
	protected static void Board ()
	{
		Player.DriveTo (Scenes.PickupStop);
		Host.Run (3);
		Player.PressGate ();
		Host.Run (2.1f);
	}

	protected static string Logged (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}
}
