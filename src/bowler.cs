/*
 * Runs the bowler's animation cycle. Start sets every clip to animationSpeed and selects a style;
 * changeBowlingStyle fixes it at 1, so OverType is "fast". Start also sets bowlingStates to 1 and,
 * through test, sets it to 0 after 3 s. Every 0.1 s UpdateO calls playIdle and throwBall, unless
 * the OverType + "Out" clip is playing. When the state is 0, throwBall starts the bowling clip and
 * schedules setBallAnimation after a delay that depends on the style. setBallAnimation clears the
 * glove and batting flags and calls battingPower.OnMouseDowns.
 */
using UnityEngine;

public class bowler : MonoBehaviour
{
	/// <summary>
	/// Static; holds -330 until Start runs. A new delivery starts only when it is 0, and each throw
	/// moves it to 1.
	/// </summary>
	public static int bowlingStates = -330;
	public static string OverType;
	public Vector3[] bowlingPositions;
	public Collider ballCollider;
	public BallScript ballScript;
	public int styleId = 0;
	public battingPower ballthrow = null;
	private float ballNewTime = 0;
	 float ballTime = 0;
	 float lastThrowTime = 0;
	int idleStates;

	public string[] animationNames;
	public float[] animationNamesSpeed;
 	public float animationSpeed = 0.5f;
	void Start ()
	{
		
		foreach (AnimationState state in animation) {
			
			state.speed = animationSpeed;
			
		}
		
		ballTime = 1.6f;
		// Starting at 1 keeps any throw from happening until test sets the state to 0 three
		// seconds later.
		bowlingStates = 1;
		
		changeBowlingStyle ();
		this.Invoke ("test", 3);
		
		InvokeRepeating ("UpdateO", 0.1f, 0.1f);
	}
	
	void UpdateO()
	{
		if (!animation.IsPlaying (OverType + "Out")) {
			playIdle ();
			throwBall (OverType);
		}
	}
	
	void changeBowlingStyle()
	{
		int bowlingStyle =1;
		switch (bowlingStyle) {
			
	
			case 1:
			OverType = "fast";
			break;
			
		case 2:
			OverType = "spin";
			break;
		case 3:
			OverType = "medium";
			break;
		default:
			OverType = "fast";
			break;
			
		}
		
	}
	
	private void test ()
	{
		bowlingStates = 0;
		
		DebugStreamer.message = "test is invoked";
	}
	
	/// <summary>
	/// Seconds between the start of the bowling clip and the release call: fast 1.6, medium 1, spin
	/// 2.8, anything else 2.
	/// </summary>
	float getBallTime (string bowlingStyle)
	{
		switch (bowlingStyle) {
		case "fast":
			
			return 1.6f;
		case "medium":
			
			return 1;
		case "spin":
			
			return 2.8f;
		default:
			
			return 2;
			
		}
		
	}
	
	void setBallAnimation()
	{
		battingPower.setPower= false;
		Gloves.moveIT=false;
		ballCollider.isTrigger=false;
		ballthrow.OnMouseDowns();
	}
	
		/// <summary>
		/// The gate passes only if more than 1 s has gone by since the last pass, and every pass
		/// updates lastThrowTime, so with 0.1 s polling the body runs about once per second. The
		/// value -33 matches neither case in playIdle.
		/// </summary>
		public void  throwBall(string bowlingStyle)
	{
		if ((Time.timeSinceLevelLoad - lastThrowTime) > 1f) {
		
			idleStates = -33;
if (bowlingStates == 0) {
				DebugStreamer.message = "bowlingstates double is at bowler is 0 at time " + Time.timeSinceLevelLoad;
				animation.CrossFade ("bowling" + bowlingStyle, 0.2f);
				
				this.Invoke ("setBallAnimation", getBallTime (OverType));
				
				bowlingStates++;
			} else if (!animation.IsPlaying ("bowling" + bowlingStyle) && bowlingStates == 1 && !animation.IsPlaying ("bowling" + bowlingStyle + "EndIdle")) {
				
				animation.CrossFade ("bowling" + bowlingStyle + "EndIdle", 0.2f);
			}
			lastThrowTime = Time.timeSinceLevelLoad;
		}
	}
	
	 
	/// <summary>
	/// Steps from idleStart to idleCycle, moving on only after idleStart has finished; any other
	/// idleStates value does nothing.
	/// </summary>
	void playIdle ()
	{
		if (idleStates == 0 && !animation.IsPlaying ("idleStart")) {
			animation.CrossFade ("idleStart", 0.2f);
			idleStates++; 
		} else if (idleStates == 1 && !animation.IsPlaying ("idleCycle") && !animation.IsPlaying ("idleStart")) {
			animation.CrossFade ("idleCycle", 0.2f);
			idleStates++;
			
		}
		
		
	}
	
	/// <summary>
	/// Pairs names with speeds by index and makes no change if the two arrays differ in length.
	/// </summary>
	void setAnimationSpeed()
	{
		if(animationNames.Length != animationNamesSpeed.Length)
		{
			return;
		}
		
		int loopItem = 0 ;
		foreach (string item in animationNames) {
			
			animation[item].speed = animationNamesSpeed[loopItem];
			loopItem++;
		}
		
		
	}
	
	
	
	/// <summary>
	/// Styles not listed leave the position unchanged.
	/// </summary>
	void setPositionByStyle(string bowlingStyle)
	{
		switch (bowlingStyle) {
		case "fast":
			transform.position = bowlingPositions [0];
			break;
		case "medium":
			transform.position = bowlingPositions [1];
			break;
		case "spin":
			transform.position = bowlingPositions [2];
			break;
		
		}
	}
}
