using UnityEngine;

public class BallScript : MonoBehaviour {
	public static int ballState;
	public int ballCountRound;
	public string[] overRuns = {"-5", "-5", "-5", "-5", "-5", "-5", "-5"};
	public gameController gameController;
	Vector3 startPosition;
	bool isWicket;

	void Start () {
		ballState = 0;
		startPosition = transform.position;
	}

	public void resetPosition () {
		transform.parent = null;
		transform.position = startPosition;
	}

	// the ball the keeper throws hits the stumps: one wicket
	void OnCollisionEnter (Collision c) {
		if (Gloves.moveIT && !isWicket && System.Array.IndexOf (gameController.wicketsContainer, c.gameObject) >= 0) {
			isWicket = true;
			gameController.battingWicketsInHand.text = "" + (int.Parse (gameController.battingWicketsInHand.text) + 1);
		}
	}

	// a bowled ball is over once it is neither flying, held by the gloves nor thrown
	void Update () {
		if (ballState == 1 && !animation.isPlaying && transform.parent == null && !Gloves.moveIT) {
			overRuns[ballCountRound] = isWicket ? "W" : "0";
			isWicket = false;
			gameController.changeScoreBoard ();
			gameController.resetWickets ();
			bowler.bowlingStates = 0;
			ballState = 0;
		}
	}
}
