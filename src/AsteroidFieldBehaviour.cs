using UnityEngine;

public class AsteroidFieldBehaviour : MonoBehaviour {
	public Transform rockPrefab;
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the max, so Range(1,2) is always 1 and a rock spawns
		// every second.
		Invoke("NewRock", Random.Range(1,2));
	}
	
	void NewRock () {
		// Create a new rock from the prefab
		Instantiate(rockPrefab, new Vector3(transform.position.x, Random.Range(-5,5), -1), Random.rotation);
		// Start a new cycle
		Invoke("NewRock", Random.Range(1,2));
	}
}
