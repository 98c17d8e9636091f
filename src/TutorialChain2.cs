/*
 * Removes this prompt when the Up or Down arrow is first pressed.
 */
using UnityEngine;

public class TutorialChain2 : MonoBehaviour {
	void Update() {
		if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)) {
			Destroy(this.gameObject);
		}
	}
}
