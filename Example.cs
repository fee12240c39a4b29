/*
 * Builds a demo scene with a player, an asteroid field and a head carrying two rocket launchers.
 * It then runs the scene one simulated second at a time, printing the GUI text after each second,
 * until a level is loaded or sixty seconds pass.
 */
using System;
using UnityEngine;

public static class Example {
	public static GameObject Scene () {
		var explosion = new GameObject("Explosion");
		var rocket = new GameObject("Rocket");
		rocket.AddComponent<RocketBehaviour>().explosionPrefab = explosion.transform;
		rocket.AddComponent<Collider>();
		var rock = new GameObject("Rock");
		rock.AddComponent<RockBehaviour>();
		rock.AddComponent<Collider>();
		// The rocket and the rock are made before the scene is cleared, so they stay as off-scene
		// templates that get no Update calls and no collisions.
		Engine.scene.Clear();
		Engine.timers.Clear();

		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 0, -8);
		player.AddComponent<PlayerHealth>();
		player.AddComponent<Collider>();
		new GameObject("AsteroidField").AddComponent<AsteroidFieldBehaviour>().rockPrefab = rock.transform;
		var head = new GameObject("Head");
		head.AddComponent<HeadAI>();
		head.AddComponent<Renderer>();
		head.AddComponent<Collider>();
		for (int x = -1; x <= 1; x += 2) {
			var launcher = new GameObject("Launcher");
			launcher.transform.parent = head.transform;
			launcher.transform.position = new Vector3(x, 0, 0);
			launcher.AddComponent<RocketFire>().rocketPrefab = rocket.transform;
		}
		return head;
	}

	static void Main () {
		Scene();
		for (int i = 0; i < 60 && Application.loadedLevelName == null; i++) {
			Engine.Play(1);
			Console.WriteLine(GUILayout.text);
		}
		Console.WriteLine(Application.loadedLevelName);
	}
}
