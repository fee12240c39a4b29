/*
 * Drives a hovering enemy that drifts between random points, fires rocket volleys at its children
 * every two seconds, and flickers for one second when clicked.
 */
using UnityEngine;
using System.Collections;

public class HeadAI : MonoBehaviour {

	Vector3 target;
	bool takenDamage;
	bool damageBlip;

	// Use this for initialization
	void Start () {
		InvokeRepeating("Attack", 2f, 2f);
		MoveToPosition();
	}
	
	void MoveToPosition () {
		// Integer ranges exclude the max, so x is -2..1 and y is -1..0.
		target = new Vector3(Random.Range(-2,2), Random.Range(-1,1), 0f);
		// Start a new cycle
		Invoke("MoveToPosition", Random.Range(3,10));
	}

	// Update is called once per frame
	void Update () {
		// Moves a deltaTime fraction of the remaining gap each frame, easing in.
		transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime);
	}

	void Attack () {
		StartCoroutine(DoAttack());
	}

	IEnumerator DoAttack () {
		// One or two shots per volley.
		int shots = Random.Range(1,3);
		for (int i=0; i < shots; i++) {
			BroadcastMessage("Fire");
			yield return new WaitForSeconds(0.25f);
		}
	}

	void OnMouseDown () {
		// Ignores clicks until Restore ends the flicker.
		if (takenDamage) {
			return;
		}

		takenDamage = true;
		Invoke("Restore", 1f);
		InvokeRepeating("ShowDamage", 0.1f, 0.1f);

	}

	void Restore () {
		takenDamage = false;
		Visible(true);
		CancelInvoke("ShowDamage");
	}

	void ShowDamage () {
		Visible(damageBlip);
		damageBlip = !damageBlip;
	}

	void Visible (bool value) {
		DoVisible(transform, value);
	}

	void DoVisible (Transform obj, bool value) {
		if (obj.renderer) {
			obj.renderer.enabled = value;
		}
		for(int i=0; i < obj.childCount; i++) {
			var child = obj.GetChild(i);
			DoVisible(child, value);
		}
	}
}
