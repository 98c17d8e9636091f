/*
 * Controls the table. Space flips it once, with a large force and torque, low gravity, delayed
 * music and the score event switched on. After the flip, the arrow keys push it up or down while a
 * steady torque spins it. Hitting a Wall-tagged collider spawns a dishonor message and a crash,
 * ends scoring and destroys the table. Each SolidObject hit costs 300 points. ShameCounterScript
 * can also destroy the table through KillTable.
 */
using UnityEngine;

public class TableControls : MonoBehaviour {
	public float initialPush = 5000;
	public float pushForce = 100;
	public AudioSource music;
	public AudioSource sound;
	public Sprite tableHit1;
	public Sprite tableHit2;
	public GameObject dishonorTop;
	public GameObject dishonorBottom;
	public GameObject tableCrash;
	private Rigidbody2D rb;
	private bool tableFlipped;
	private bool tablePinned;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		// Replaces any inspector-assigned music with this object's own AudioSource.
		music = GetComponent<AudioSource>();
	}
	void Update() {
		// Key-down is read in Update because FixedUpdate can miss a single-frame press.
		if (Input.GetKeyDown(KeyCode.Space) && tableFlipped == false) {
			Fliptable ();
			tableFlipped = true;
		}
	}
	void FixedUpdate() {
		bool pushUp = Input.GetKey(KeyCode.UpArrow);
		bool pushDown = Input.GetKey (KeyCode.DownArrow);
		if (pushUp && tableFlipped) {
			rb.AddForce (new Vector2(0, pushForce));
		}
		if (pushDown && tableFlipped) {
			rb.AddForce (new Vector2(0, -pushForce));
		}
		// Runs whether or not the table has flipped: the first frame x reaches -1, the velocity is
		// zeroed once.
		if (transform.position.x >= -1 && tablePinned == false) {
			rb.velocity = new Vector2(0, 0);
			tablePinned = true;
		}
		if (tableFlipped) {
			rb.AddTorque (-10);
		}
		if (tableFlipped) {
			// Nudges the table back to the right while it sits past x = -4.
			if (transform.position.x < -4) {
				rb.AddForce (new Vector2(5, 0));
			}
		}
	}
	void Fliptable() {
		music.PlayDelayed (1f);
		rb.AddForce (new Vector2(5000, 7000));
		rb.AddTorque (-5000);
		rb.gravityScale = 0.1f;
		GameObject.Find ("Score").GetComponent<ScoreScript> ().eventStarted = true;
	}
	void OnCollisionEnter2D (Collision2D col) {
		if (col.gameObject.tag == "Wall") {
			if (col.gameObject.name == "TopCollider") {
				Instantiate (dishonorTop, new Vector3 (0, 0, 0), Quaternion.identity);
			}
			if (col.gameObject.name == "BottomCollider") {
				Instantiate (dishonorBottom, new Vector3 (0, 0, 0), Quaternion.identity);
			}
			sound.Play ();
			Instantiate (tableCrash, transform.position, Quaternion.identity);
			ToggleScorer ();
			Destroy (this.gameObject);
		} if (col.gameObject.tag == "SolidObject") {
			sound.Play ();
			GameObject scoreObject = GameObject.Find("Score");
			scoreObject.GetComponent<ScoreScript> ().score -= 300;
		}
	}
	void ToggleScorer() {
		GameObject scoreObject = GameObject.Find("Score");
		scoreObject.GetComponent<ScoreScript> ().eventStarted = false;
		scoreObject.GetComponent<ScoreScript> ().DelayFinish ();
	}
	public void KillTable() {
		sound.Play ();
		Instantiate (tableCrash, transform.position, Quaternion.identity);
		Destroy (this.gameObject);
	}
}
