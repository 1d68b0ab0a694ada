/*
 * Moves the keeper's gloves by mouse or touch drag, catches the ball and lets a sideways swipe
 * throw it at the stumps. A collision with a "ball"-tagged object parents the ball to the gloves,
 * freezes it, shows displayBar and starts a countdown that Update writes into timeUpMat's
 * "_Cutoff". A swipe of more than 20 pixels from the catch position plays a stump animation, adds
 * a Rigidbody and sets the static moveIT. Update then steers the ball toward moveTowards until
 * stopBall resets things. nextBallstarts releases the ball, either after the 0.8 s delay set at
 * the catch or when the countdown runs out. The bowler clears moveIT before each delivery.
 */
using UnityEngine;

public class Gloves : MonoBehaviour {

	 Vector3 startPosition;
	
public 	SkinnedMeshRenderer skinRender1;
public 	SkinnedMeshRenderer skinRender2;
	public Transform ballt;
	public Transform rightGlove;
	public Material timeUpMat;
	
	private Vector3 screenPoint;
	public Camera cam;
	public Vector3 offset;
	public static bool moveIT =false;
	float mouseX;
	public Vector3 moveTowards ;
	private	float horizontalSpeed = 3.0f;
	private	float verticalSpeed = 3.0f;
	public float[] glovesLimiations;
	float moveSpeed =0.01f;
	
	public 	 float factorSpeed=10f;
	 /// <summary>
	 /// Counts down from 1 to a floor of 0.02 while the ball is held and sets the material's cutoff
	 /// value.
	 /// </summary>
	 float displayCounter;
	 
	public Transform displayBar;
	public Vector3 originalBarPosition;
	public Animation playerAnimation;
	void Start()
	{
		moveIT =false;
		startPosition =transform.position;
		originalBarPosition =displayBar.position;
		// Moving the bar to -888 on every axis hides it until a catch brings it back.
		displayBar.position  =new Vector3(-888,-888,-888);   
		
	
		
	}
	
	bool iscatch;
	GameObject ball;
	Animation ballAnimation;
	void Update()
	{
		
		if (Input.GetKeyDown(KeyCode.Mouse0)) {
			DebugStreamer.message="mouse clicked";
			clickTouch=true;
		}
		
		
		
	
		// The step grows by 0.11 each frame (0.01, 0.12, 0.23 …), so the ball speeds up. stopBall
		// is queued on every such frame; the earliest call, 0.81 s after the throw, clears moveIT.
		if (moveIT) {
			
			ball.collider.isTrigger =false;
			ball.transform.position =Vector3.MoveTowards (ball.transform.position , moveTowards , moveSpeed);
			moveSpeed +=(0.11f);
			this.Invoke ("stopBall", 0.81f);
			displayBar.position  =new Vector3(-888,-888,-888);   
		}
		
	 
		if (iscatch) {
			
			// At one unit per second, the countdown reaches the 0.02 floor in about 0.98 s. This
			// path matters when a throw has cancelled the 0.8 s call to nextBallstarts.
			displayCounter -= 1*Time.deltaTime;
			if(displayCounter <0.02f)
			{
				displayCounter  =0.02f;
				this.CancelInvoke("nextBallstarts");
				this.Invoke("nextBallstarts",0);
			}
			
			timeUpMat.SetFloat("_Cutoff",displayCounter);
		}
		else
		{
			displayCounter=  1;
			displayBar.position  =new Vector3(-888,-888,-888);   
		}
		
		
		 
	}
	
	void LateUpdate()
	{
	
		// Touch moves are sent to OnMouseDrag so that touch devices drag the gloves the same way a
		// mouse does.
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Moved ) {
			
				OnMouseDrag();
				
			}
			
		}
		isOutPosition ();
		
	}
	
	 
	
	
	
	void OnMouseUp()
	{
		DebugStreamer.message ="DragingoFF!";
		
		clickTouch=false;
	}
	 	bool clickTouch;
	
	
		
	void stopAnim()
	{
		
		animation.Stop();
	}
	
	 
	/// <summary>
	/// Axis input is scaled by speed/factorSpeed, so with the defaults an axis value of 1 moves 0.3
	/// units, with x negated. The gloves move only when no ball is held. While holding, a drag more
	/// than 20 px sideways from the catch point throws the ball. An x of exactly 0.54 plays neither
	/// stump clip.
	/// </summary>
	void OnMouseDrag(){
		
		
		float mx= (horizontalSpeed * Input.GetAxis ("Mouse X"))/factorSpeed;
		float my= (verticalSpeed * Input.GetAxis ("Mouse Y"))/factorSpeed;
		
		 
		if (!iscatch) {
		    transform.Translate(-mx ,my, 0);
		}
		else if ( (mouseX - Input.mousePosition.x) > 20 || (mouseX - Input.mousePosition.x) < -20) {
			
			
			
			this.CancelInvoke("nextBallstarts");
			
			if (transform.position.x<0.54f && !moveIT) {
				animation.CrossFade ("stumpL", 0.2f);
			} else if (transform.position.x>0.54f && !moveIT) {
				animation.CrossFade ("stumpR", 0.2f);
			}
				DebugStreamer.message ="ball is trown to stumps...!";			
				ball.AddComponent<Rigidbody>();
				ball.transform.LookAt ( moveTowards);
				ball.rigidbody.freezeRotation =true;
				moveIT =true;
		}
			
		DebugStreamer.message ="Draging...!";
	}
	
	/// <summary>
	/// Detaches the ball, parks it at (50, 50, 50) and clears the catch state so the next delivery
	/// can be caught.
	/// </summary>
	private void nextBallstarts()
	{
		ballAnimation.transform.parent = null;
		animation.CrossFade ("idle", 0.2f);
		ballAnimation.transform.position = new Vector3(50f,50f,50f);
		iscatch = false;
		ball.collider.isTrigger =false;
		timeUpMat.SetFloat("_Cutoff",0.02f);
	}
	
	
		public  ballTrigger triggerScript;
	void OnCollisionEnter(Collision c)
	{
		if (c.gameObject.tag == "ball") {
			
			triggerScript.controlItOnce();
			
			Debug.Log("crick ball enters to collision area ");
			DebugStreamer.message ="crick ball enters to collision area";
		animation["catch"].speed =2.4f;
			animation.CrossFade ("catch", 0.2f);
			ball =c.collider.gameObject;
			
			  ballAnimation = ball.GetComponent<Animation>();
			
			ballAnimation.Stop();
			// The ball is placed at the right glove and parented to the gloves so it follows them
			// until it is released.
			ballAnimation.transform.position = rightGlove.position;
			ballAnimation.transform.parent =transform;
			ball.rigidbody.constraints =RigidbodyConstraints.FreezeAll;
			iscatch = true;
		 
			mouseX = Input.mousePosition.x;
			DebugStreamer.message ="CATCHE AT STRIKE "+player.selectedStrike;
			Debug.Log("CATCHE AT STRIKE "+player.selectedStrike);
	ball.collider.isTrigger =true	;
			this.Invoke("nextBallstarts",0.8f);
			
			displayBar.position  =originalBarPosition;
			displayCounter =1;
			timeUpMat.SetFloat("_Cutoff",displayCounter);
		}
	}
	
	/// <summary>
	/// Picks a random target x between 0.41 and 0.6 and releases the ball toward it.
	/// </summary>
	void moveITball()
	{
		 
		
			moveTowards =new Vector3(Random.Range(0.41f,0.6f),moveTowards.y,moveTowards.z);	
		moveIT =true;
		iscatch = false;
			ballAnimation.transform.parent = null;
		animation.CrossFade ("idle", 0.2f);
			ball.collider.isTrigger =false;
	}
	
	void stopBall()
	{
		
		moveIT =false;
		animation.CrossFade ("idle", 0.2f);
		transform.position=startPosition;
		ball.collider.isTrigger =false	;
	}
	
	public Vector4 limits;
	
	/// <summary>
	/// limits.x and limits.y bound the x position, and limits.z and limits.w bound the y position.
	/// Leaving either range snaps the gloves back to where they started; for example, x = 2.3 with
	/// limits.y = 2 triggers the reset.
	/// </summary>
	void isOutPosition()
	{
		if ((transform.position.x < limits.x) || (transform.position.x> limits.y)) {
			transform.position=startPosition; 
		}
		else if ((transform.position.y < limits.z) || (transform.position.y> limits.w)) {
			transform.position=startPosition; 
		}
		
	}
}
