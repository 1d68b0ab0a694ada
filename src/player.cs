/*
 * Drives the batsman's animations and the pause button on a 0.1-second timer. Each tick checks the
 * pause button first. If battingPower.setPower is true, it builds a strike name from the ball path
 * and type and plays it once the static isAuto flag is true. Otherwise it walks an idle-to-batting
 * crossfade chain. It reads and writes shared statics on battingPower, ballTrigger, pauseScript
 * and DebugStreamer.
 */
using UnityEngine;

public class player : MonoBehaviour {
	public GUIText display;
	public GUIText bat;
	public Vector2 start;
	public Vector2 end;
	public int playerAnimationState = 0;
	public string run = "" + 1;
	bool justOnceIdleTobatting;
	bool justOnceBattingToAttack;
	bool justOnceAttackToidle1;
	bool justOnceAttackIdle;
	public int lazyCounter = 0;
	int battingCount=0;
	int trueCounter=0;
	/// <summary>
	/// Starts at -1, so the first logged strike shows count 0.
	/// </summary>
	int strikeCount = -1;
	public GUITexture pauseButton,returnButton;
	public GameObject pausePrefab;
	/// <summary>
	/// isAuto lets one strike play and is cleared as soon as it is used. isState is set once a Left
	/// or Right path matches.
	/// </summary>
	public static bool isAuto,isState;
	bool isVisitedLazy=false;
	bool isLeft,isRight;
	float lastAutoTime;
	public BallScript ballScript;
	float lastAuto=0;
	
	public static string selectedStrike = string.Empty;
		public void reSizeButtons()
	{
		// Example: a 1250 px wide screen gives 100 px buttons. Negative offsets put each button
		// left of and below its position, and the return button sits one width further left.
		float h = Screen.width / 12.5f;
		pauseButton.pixelInset = new Rect (-h, -h, h, h);
		returnButton.pixelInset = new Rect (-h * 2, -h, h, h);
	
	}
	
	void Start () {
				selectedStrike = string.Empty;
		isAuto = false;
		isState = false;
				reSizeButtons ();
		animation["batingToAttack"].speed = 0.5f;
		animation["d1"].speed= 1.5f;
		// Arms the pause button so pcClick can open the menu.
		pauseScript.yes = true;
		// Runs per 0.1 s tick rather than per frame, so the counters advance per tick.
		InvokeRepeating("UpdateO",0.1f,0.1f);
	}
	
	void UpdateO () {
		pcClick();
		
		// Strike logic runs only when no idle1, lazyTobat or out clip is playing. Setting
		// justOnceIdleTobatting stops the idle chain from restarting.
		if(battingPower.setPower)
		{
			if (!animation.IsPlaying("idle1") && !animation.IsPlaying("lazyTobat") && lazyCounter < 280 && !animation.IsPlaying("out")) {
				playerUpdate ();
				justOnceAttackToidle1 = false;
			} else if (!animation.IsPlaying ("lazyTobat") && lazyCounter < 280 && !animation.IsPlaying("out")) {
				justOnceAttackToidle1 = false;
			}
			lazyCounter=0;
			trueCounter++;
			justOnceIdleTobatting = true;
		}
		else if(!animation.IsPlaying("Batting")&&!animation.IsPlaying("out")&& !animation.IsPlaying("after2six") && !animation.IsPlaying("noRun") && !animation.IsPlaying("lazyTobat") && !animation.IsPlaying("idle1")){
			playerAnimationState=0;
			if(!animation.IsPlaying("idle1")&& !justOnceIdleTobatting)
			{
				animation.CrossFade("idle1ToBatting",0.2f);
				justOnceIdleTobatting=true;
			}else if (justOnceIdleTobatting&& !animation.IsPlaying("idle1ToBatting") && !justOnceBattingToAttack){
				animation.CrossFade("Batting",0.2f);
				justOnceBattingToAttack =true;
			}
			else if(justOnceBattingToAttack && !animation.IsPlaying("Batting") && battingCount < 10)
			{
				animation.CrossFade("batingToAttack",0.2f);
				battingCount+=3;
			}
			else if(battingCount > 10 && !animation.IsPlaying("ToAttackIdle2"))
			{
				animation.CrossFade("ToAttackIdle2",0.2f);
			}
			
		}
		
		
		
		switchOffCollider();
		if(Input.GetKey("escape")) Application.LoadLevel("database");
	}
	
	void getBarPower()
	{
		run = "" + battingPower.balltype;
	}
	
	void playerUpdate()
	{
		if(playerAnimationState <3)
		{
			playerAnimationState=3;
		}
		
		// lazyTobat can only start before a path match sets the state to 5. The idle branch resets
		// it to 0.
		if(playerAnimationState < 4 && !animation.IsPlaying("ToAttackIdle2" ) && !animation.IsPlaying("noRun")&&!animation.IsPlaying("out") && !animation.IsPlaying("idle1"))
			animation.CrossFade("lazyTobat",0.2f);
		
		// A name is the side prefix plus the ball type, e.g. Left with type 2 gives ll2. Hit-type
		// balls use l2 or r2 instead. On Left, type 0 keeps the previous name.
		if(battingPower.ballPathName.Contains("Left"))
		{
			playerAnimationState = 5; 
			getBarPower();
			
			if(battingPower.balltype > 0)
			{
				selectedStrike = "ll"+battingPower.balltype;
			}
			if(battingPower.isHitTypeBall)
				selectedStrike = "l2";
			isState = true;
			isLeft = true;
			trueCounter = 0;
		}else if(battingPower.ballPathName.Contains("Right")) {
			playerAnimationState = 5; 
			getBarPower();
			
				selectedStrike = "rr"+battingPower.balltype;
				
				if(battingPower.isHitTypeBall)
					selectedStrike = "r2";
			isState = true;
			isRight = true;
			trueCounter = 0;
		}
              
		
		// Plays only for a positive ball type: right strikes at 0.49 speed, left at 0.78. The
		// played side's flag is then cleared.
		if(isAuto)
		{
			isAuto = false;
			ballTrigger.m_Entered = false;
			playerAnimationState = 5;
			if(isRight && battingPower.balltype > 0) {
				Debug.Log("selected strike is "+selectedStrike);
				animation[selectedStrike].speed = 0.49f;
				animation.CrossFade(selectedStrike,0.2f);
				strikeCount++;
				DebugStreamer.message = "selected strike is called for rightcount is "+strikeCount+" name is "+selectedStrike+"time is "+Time.timeSinceLevelLoad;
				isRight = false;
				isLeft = false;
			}else if(isLeft && battingPower.balltype > 0) {
				Debug.Log("selected strike is "+selectedStrike);
				animation[selectedStrike].speed = 0.78f;
				animation.CrossFade(selectedStrike,0.2f);
				strikeCount++;
				DebugStreamer.message = "selected strike is called for leftcount is "+strikeCount+" name is "+selectedStrike+"time is "+Time.timeSinceLevelLoad;
				isLeft = false;
			}	
			
			
		}
		
		// Eases back to attack idle once no strike, noRun, d1 or ToAttackIdle2 clip is playing.
		if(!animation.IsPlaying(selectedStrike) && !animation.IsPlaying("noRun") && !animation.IsPlaying("d1") && !animation.IsPlaying("ToAttackIdle2")) {
			
			resetIdleAfterStrike();
		}
	}
	
	private void resetIdleAfterStrike()
	{
		animation.CrossFade("ToAttackIdle2",0.5f);
	}
	
	void switchOffCollider()
	{
	}
	
	void pcClick()
	{
		// pauseScript.yes makes one click create only one pause prefab. A zero inset shrinks the
		// button to nothing until reSizeButtons runs again.
		if (pauseButton.HitTest (Input.mousePosition) && pauseScript.yes)
		{
			pauseScript.yes = false;
			Instantiate(pausePrefab);
			pauseButton.pixelInset = new Rect (0,0,0,0);
		}
	}
	
}
