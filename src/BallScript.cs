using UnityEngine;

public class BallScript : MonoBehaviour {
	public static int ballState;
	public int ballCountRound;
	public string[] overRuns = {"-5", "-5", "-5", "-5", "-5", "-5", "-5"};
	Vector3 startPosition;

	void Start () {
		ballState = 0;
		startPosition = transform.position;
	}

	public void resetPosition () {
		transform.parent = null;
		transform.position = startPosition;
	}
}
