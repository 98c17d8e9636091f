/*
 * Counts shame events and escalates on each of the first three, with a sound and a marker each
 * time. The third also spawns a final prefab, destroys the table through KillTable and ends
 * scoring. Calls after the third only increment the counter.
 */
using UnityEngine;

public class ShameCounterScript : MonoBehaviour {
	public int shameCounter;
	public GameObject shame1;
	public GameObject shame2;
	public GameObject shame3;
	GameObject scoreObject;
	GameObject table;
	AudioSource sound;
	// Use this for initialization
	void Start () {
		sound = GetComponent<AudioSource> ();
	}
	public void UpdateShame () {
		shameCounter++;
		if (shameCounter == 1) {
			sound.Play();
			Instantiate (shame1, new Vector3(-3.5f, 3.2f, 0), Quaternion.identity);
		} 
		if (shameCounter == 2) {
			sound.Play();
			Instantiate (shame2, new Vector3(-2.2f, 3.2f, 0), Quaternion.identity);
		} 
		if (shameCounter == 3) {
			sound.Play();
			// The third marker reuses shame2 at a new x position.
			Instantiate (shame2, new Vector3(-1.2f, 3.2f, 0), Quaternion.identity);
			Instantiate (shame3, new Vector3(0, 0f, 0), Quaternion.identity);
			scoreObject = GameObject.Find ("Score");
			table = GameObject.Find("Table");
			if (table != null) {
				table.GetComponent<TableControls>().KillTable();
			}
			// Unlike the table, Score is not null-checked, so it must exist here.
			scoreObject.GetComponent<ScoreScript> ().eventStarted = false;
			scoreObject.GetComponent<ScoreScript> ().DelayFinish ();
		}
	}
	 
}
