using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with time, volume and saved values reset.
/// </summary>
public abstract class EngineTest {

	protected EngineTest() {
		Engine.Reset();
		ExplosionAdvanced.LevelCmplt = false;
	}

	// Runs frames at 60 a second for the given seconds.
	protected static void Run(float seconds) {
		for (int i = 0; i < (int)(seconds * 60f); i++) {
			Engine.RunFrame();
		}
	}

	protected static GameObject Tagged(string tag) {
		return new GameObject(tag) { tag = tag };
	}
}
