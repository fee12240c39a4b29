/*
 * Spawns a randomly tilted rocket, ignoring collisions with the firer's root so it cannot hit its
 * launcher.
 */
using UnityEngine;

public class RocketFire : MonoBehaviour {

	public Transform rocketPrefab;
	void Fire () {
		var rot = Quaternion.Euler(Random.Range(-45,45), Random.Range(-45, 45), 0);
		var rocket = Instantiate(rocketPrefab, transform.position, rot) as Transform;
		Physics.IgnoreCollision(transform.root.collider, rocket.collider);
	}
}
