/*
 * Loads the Game scene when the object receives OnClick.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {
	void OnClick () {
		Application.LoadLevel ("Game");
	}
}
