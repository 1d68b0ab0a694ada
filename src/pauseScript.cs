/*
 * Stops game time when it starts and draws a resume button; clicking it restores time, sets yes,
 * resizes the player's buttons and removes the pause object.
 */
using UnityEngine;

public class pauseScript : MonoBehaviour {
	public static bool yes = true;
	public Texture resumeButton;

	void Start () {
		Time.timeScale = 0;
	}

	void OnGUI () {
		if (GUI.Button (new Rect (Screen.width / 2.72f, Screen.height / 2.5f, Screen.width / 3.2f, Screen.height / 6.857f), resumeButton, GUIStyle.none)) {
			Time.timeScale = 1;
			yes = true;
			((player)FindObjectOfType (typeof(player))).reSizeButtons ();
			Destroy (gameObject);
		}
	}
}
