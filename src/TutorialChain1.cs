/*
 * On Space, replaces this prompt with the arrows prompt at (-3, 2).
 */
using UnityEngine;

public class TutorialChain1 : MonoBehaviour {
	public GameObject arrowsPrompt;
	void Update() {
		if (Input.GetKeyDown(KeyCode.Space)) {
			Instantiate(arrowsPrompt, new Vector3(-3, 2, 0), Quaternion.identity);
			Destroy(this.gameObject);
		}
	}
}
