using UnityEngine;

public class RockBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spin and drift are scaled by deltaTime so the motion is frame-rate independent.
		transform.Rotate(64*Time.deltaTime,128*Time.deltaTime, 0);
		float speed = -2.0f;
		transform.Translate(new Vector3(speed*Time.deltaTime, -1*Time.deltaTime, 0), Space.World);
	}
}
