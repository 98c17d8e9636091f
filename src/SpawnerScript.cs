using UnityEngine;

public class SpawnerScript : MonoBehaviour {
	public GameObject[] solidObjects;
	public float delay = 2;
	int next;
	void Start () {
		Invoke ("Spawn", delay);
	}
	void Spawn () {
		// Objects come in turn, only while the round is scored.
		if (GameObject.Find ("Score").GetComponent<ScoreScript> ().eventStarted) {
			Instantiate (solidObjects [next % solidObjects.Length], transform.position, Quaternion.identity);
			next++;
		}
		Invoke ("Spawn", delay);
	}
}
