/*
 * Loads the scene named Seppuku when the object receives OnClick.
 */
using UnityEngine;

public class SeppukuButton : MonoBehaviour {
	void OnClick () {
		Application.LoadLevel ("Seppuku");
	}
}
