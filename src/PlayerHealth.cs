/*
 * Tracks lives and score from RocketHit and Score messages, draws one heart box per life, and
 * loads GameOver at zero.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	int score;
	int hp=5;
	
	void OnGUI () {
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.Space(10);
		for (int i=0; i<hp; i++) {
			GUILayout.Box("<3");
		}
		GUILayout.EndHorizontal();

		GUILayout.Label("$"+score);
	}

	void RocketHit () {
		hp--;
		if (hp <=0) {
			Application.LoadLevel("GameOver");
		}
	}

	void Score () {
		score+=100;
	}
}
