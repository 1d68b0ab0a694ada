using UnityEngine;

public class pauseScript : MonoBehaviour {
	public static bool yes = true;
}
