using System;
using UnityEngine;

/// <summary>
/// Does the engine's part for one level: builds the scene, runs frames at 60 a second, makes the
/// horse hit COUNT objects tagged TAG, one a frame, then runs 3 seconds more and prints the result.
/// </summary>
class Program {

	static int Main(string[] args) {
		int level, count;
		if (args.Length != 3 || !int.TryParse(args[0], out level) || !int.TryParse(args[2], out count)) {
			Console.WriteLine("usage: dotnet run --project example -- LEVEL TAG COUNT   (e.g. 3 brickswall 30)");
			return 2;
		}
		string tag = args[1];

		LevelScene scene = new LevelScene(level);
		Engine.RunFrame();
		for (int i = 0; i < count; i++) {
			// TAG may name one of the scene's objects (LevelContainer, Terrorist): that object is hit.
			GameObject target = GameObject.Find(tag);
			if (target == null) {
				target = new GameObject(tag + i);
				target.tag = tag;
			}
			Engine.Collide(scene.horse, target);
			Engine.RunFrame();
		}
		for (int i = 0; i < 180; i++) {
			Engine.RunFrame();
		}

		string canvas = scene.game.LevelCompleteCanvas.enabled ? "complete"
			: scene.game.LevelFailedCanvas.enabled ? "failed" : "none";
		Console.WriteLine("Level " + level + ": hit " + count + " x " + tag);
		Console.WriteLine("timer " + scene.timer.temp.text + "  Score " + PlayerPrefs.GetInt("Score")
			+ "  Coin " + PlayerPrefs.GetInt("Coin") + "  health " + scene.horseCollider.HorseHealth);
		Console.WriteLine("canvas " + canvas + "  unlockLevel " + PlayerPrefs.GetInt("unlockLevel")
			+ "  stars " + PlayerPrefs.GetInt("starLevel" + level));
		Console.WriteLine("interstitials " + scene.ads.interstitialsShown
			+ "  scene asked " + (Application.loadedLevelName ?? "none"));
		return 0;
	}
}
