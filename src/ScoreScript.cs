using UnityEngine;

public class ScoreScript : MonoBehaviour {
	public int score;
	public bool eventStarted;
	public GameObject seppukuButton;
	void FixedUpdate () {
		// The table's flip starts the scoring, and the end of the round stops it.
		if (eventStarted) {
			score++;
		}
	}
	void Update () {
		GetComponent<TextMesh> ().text = "Score: " + score;
	}
	public void DelayFinish () {
		Invoke ("Finish", 2);
	}
	void Finish () {
		Instantiate (seppukuButton, new Vector3 (0, 0, 0), Quaternion.identity);
	}
}
