/*
 * Drifts left under a small constant force. On its first contact with a Table-tagged object, it
 * adds one shame, spawns a broken variant chosen by its name and destroys itself one second later.
 */
using UnityEngine;

public class SolidObjectScript : MonoBehaviour {
	private Rigidbody2D rb;
	public Vector2 startPosition;
	AudioSource sound;
	public GameObject mingVase;
	public GameObject lamp;
	bool hitTable;
	// Use this for initialization
	void Start () {
		sound = GetComponent<AudioSource> ();
		rb = GetComponent<Rigidbody2D> ();
		transform.position = startPosition;
		sound.PlayDelayed (1f);
	
	}
	void FixedUpdate () {
		rb.AddForce (new Vector2 (-0.02f, 0));
	}

	void OnCollisionEnter2D (Collision2D col) {
		// hitTable makes repeated contacts count only once.
		if (col.gameObject.tag == "Table" && hitTable == false) {
			hitTable = true;
			GameObject.Find ("ShameCounter").GetComponent<ShameCounterScript> ().UpdateShame ();
			// Unity adds the (Clone) suffix to instantiated copies, so only spawned vases and
			// lamps match.
			if (this.gameObject.name == "MingVase(Clone)") {
				Instantiate (mingVase, transform.position, Quaternion.identity);
			}
			if (this.gameObject.name == "JapaneseLamp(Clone)") {
				Instantiate (lamp, transform.position, Quaternion.identity);
			}
			Destroy(this.gameObject, 1f);
		}
	}
}
