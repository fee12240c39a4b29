/*
 * Checks the demo scene from Example by stepping the engine, then reading object counts,
 * positions, GUI text and the loaded level name.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using UnityEngine;

[TestClass]
public class GameTests {
	static int Count (string name) => Engine.scene.FindAll(g => g.name == name).Count;
	/// <summary>
	/// Clones the first launcher's rocket template at a chosen point, so a test can place a rocket
	/// exactly where it needs one.
	/// </summary>
	static Transform Rocket (GameObject head, Vector3 at) => Object.Instantiate(head.transform.GetChild(0).gameObject.GetComponent<RocketFire>().rocketPrefab, at, Quaternion.identity);

	[TestMethod]
	public void RocksDriftInAndEachLauncherFires () {
		Example.Scene();
		Engine.Play(2.1f);
		Assert.AreEqual(2, Count("Rock"));
		Assert.IsTrue(Engine.scene.Find(g => g.name == "Rock").transform.position.x < -2.1);
		Assert.AreEqual(2, Count("Rocket") + Count("Explosion"));
	}

	[TestMethod]
	public void ClicksScoreARocketAndFlashTheHead () {
		var head = Example.Scene();
		// This point is far from every other collider, so the new rocket touches none of them.
		var rocket = Rocket(head, new Vector3(9, 9, 9));
		Engine.Play(0.02f);
		rocket.SendMessage("OnMouseDown");
		head.SendMessage("OnMouseDown");
		Engine.Play(0.16f);
		StringAssert.EndsWith(GUILayout.text, "$100 ");
		Assert.IsFalse(head.transform.renderer.enabled);
		Engine.Play(1);
		Assert.IsTrue(head.transform.renderer.enabled);
	}

	[TestMethod]
	public void RocketsTakeHeartsUntilGameOver () {
		var head = Example.Scene();
		for (int hp = 4; hp >= 0; hp--) {
			Rocket(head, new Vector3(0, 0, -8));
			Engine.Play(0.02f);
			// Hearts are counted as the number of "<3" marks in this frame's GUI text.
			Assert.AreEqual(hp, GUILayout.text.Split("<3").Length - 1);
			Assert.AreEqual(hp == 0 ? "GameOver" : null, Application.loadedLevelName);
		}
	}
}
