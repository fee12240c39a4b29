/*
 * Steers a homing rocket at the Player-tagged object, exploding on collision or click and
 * vanishing silently after ten seconds.
 */
using UnityEngine;

public class RocketBehaviour : MonoBehaviour {

	public Transform explosionPrefab;
	Transform player;
	float life;
	float speed=-1f;
	float turnRate = 0.5f;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").transform;
		life = 10f;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is negative and the look rotation faces away from the player, so moving backward
		// closes on the player.
		transform.Translate(Vector3.forward*speed*Time.deltaTime);
		var rot = Quaternion.LookRotation(transform.position - player.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime*turnRate);

		life -= Time.deltaTime;
		if (life <= 0f) {
			Die(false);
		}
	}

	void OnCollisionEnter (Collision info) {
		info.gameObject.BroadcastMessage("RocketHit", SendMessageOptions.DontRequireReceiver);
		Die();
	}

	void OnMouseDown () {
		// A clicked rocket pays out score instead of damage.
		player.SendMessage("Score");
		Die();
	}

	void Die (bool explosion=true) {
		if (explosion) {
			Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		}
		Destroy(gameObject);
	}
}
