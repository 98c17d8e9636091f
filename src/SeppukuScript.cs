/*
 * Runs a timed sequence from Start: at 4 s it hides the sprite and spawns the stabbed prefab, and
 * at 5.5 s it plays the gush effects.
 */
using UnityEngine;

public class SeppukuScript : MonoBehaviour {
	public GameObject particles;
	public GameObject stabbed;
	public AudioSource stabSound;
	public AudioSource gushSound;
	// Use this for initialization
	void Start () {
		// Invoke finds methods by name, so renaming them silently breaks the sequence.
		Invoke ("Stab", 4);
		Invoke ("Gush", 5.5f);
		Invoke ("BackToMain", 10);

	}
	void Stab() {
		stabSound.Play();
		GetComponent<SpriteRenderer> ().enabled = false;
		Instantiate (stabbed, new Vector3 (-0.6f, 0, 0), Quaternion.identity);
	}
	void Gush() {
		gushSound.Play();
		particles.GetComponent<ParticleSystem> ().Play ();
	}
	void BackToMain() {
		Application.LoadLevel ("Start");
	}
}
