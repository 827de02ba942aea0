using System;
using System.IO;
using Host;
using UnityEngine.UI;

// Helpers shared by the test classes (used via `using static Play;`).
static class Play
{
	// a new save folder in the temp folder, named after the tests using it ("<name>_tests_<guid>")
	public static string save_dir(string name)
	{
		// "N" gives 32 hex digits without hyphens; a new folder per call keeps the tests' saves
		// apart.
		return Path.Combine(Path.GetTempPath(), name + "_tests_" + Guid.NewGuid().ToString("N"));
	}

	// the game started in that save folder, up to the main menu
	public static GameScene start_in(string dir)
	{
		GameScene scene = GameScene.Build(dir);
		// 100 frames bring the game up to the main menu.
		scene.RunFrames(100);
		return scene;
	}

	// the game started in a new save folder, up to the main menu
	public static GameScene start(string name) { return start_in(save_dir(name)); }

	// n, 1, d, n, "": a new game with the default party, on the world map; the random numbers are seeded with 7
	public static GameScene new_game(string name)
	{
		GameScene scene = start(name);
		send(scene, "n", "1", "d", "n", "");
		// Seeded after the menu keys, so the randomness from the world map on repeats from run to
		// run.
		UnityEngine.Random.InitState(7);
		return scene;
	}

	public static void send(GameScene s, params string[] keys)
	{
		foreach (string key in keys) s.Send(key);
	}

	public static string key_state(GameScene s) { return s.Get<SceneManagement>().key_state; }
	public static Partyclass party(GameScene s) { return s.Get<Gamedata>().party_data; }
	public static Playerclass player(GameScene s, int i) { return s.Get<Gamedata>().player_data[i]; }
	public static string text(UnityEngine.GameObject go) { return go.GetComponent<Text>().text; }
}
