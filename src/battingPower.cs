/*
 * Launches each delivery and keeps a cycling power value. Update lowers powerRate until a touch
 * ray hits any collider or the S key is pressed, and either one calls shootBall. shootBall picks a
 * side and a ball type from bowler.OverType, and for medium overs it may make a limited number of
 * "hit" balls, which make the bat collider solid and move the trigger to fixed spots. The side and
 * type together form the name of the clip that the ball Animation plays, after BallScript is reset
 * and player.isAuto is cleared.
 */
using UnityEngine;
using System;

public class battingPower:MonoBehaviour {
    public Transform uiCam;
    public Ray ray;
    public static float powerRate;
    public static bool setPower;
    public static int delayCount;
    public GameObject ballObject;
    public GUIText ballpowertext;
    public Camera uicam;
    private int count;
    public float speed = 0.0001f;
    public float anotherPower;
    public GameObject[] directors;
    public Animation ballAnimation;
    public Transform ballTrigger;
    public BallScript bs;
    public Vector3[] leftVector;
    public Vector3[] rightVector;
    private string[] stumpItString;
    private int maxHitBalls;
    private Vector3 v = new Vector3(1.227513f,2.143322f,0);
    private Vector3 triggerStart;
    public TrailRenderer trailRender;
    private float lastShootTime;
    public static string ballPathName;
    public bool isShoot;
    public static bool isHitTypeBall;
    private int hitCount;
    public Collider batColider;
    public static int balltype = 1;
    void Start() {
        powerRate = 0;
        setPower = false;
        delayCount = 0;
        balltype = 1;
        ballPathName = string.Empty;
        isHitTypeBall = false;
        stumpItString = PlayerPrefs.GetString("stumpitString").Split(',');
        // Uses the third comma-separated entry of stumpitString, so at least three entries are
        // needed. The value is integer-divided by 6 before rounding and then doubled, so 20 gives
        // 3 and then 6.
        maxHitBalls = Mathf.RoundToInt(int.Parse(stumpItString[2])/6);
        maxHitBalls *= 2;
        foreach(AnimationState anim in ballAnimation) {
            anim.speed = 0.125f;
        }
        triggerStart = ballTrigger.position;
    }
    void Update() {

        // While no shot is pending, powerRate falls by speed times timeScale each frame and wraps
        // from below 0.04 back to 0.913. After a shot, delayCount counts frames instead.
        if(!setPower) {
            delayCount = 0;
            powerRate -= this.speed*Time.timeScale;
            if(powerRate < 0.04f) {

                powerRate = 0.913f;

            }
        }
        else {
            delayCount++;
        }
        mobileTouch();
        if(Input.GetKey(KeyCode.S)) {
            OnMouseDowns();
            // OnMouseDowns has just set setPower, and clearing it here means a keyboard shot never
            // freezes the power sweep.
            setPower = false;
        }
    }
    public GameObject[] typeIndication;
    GameObject typeIndicator;
    void mobileTouch() {
        foreach(Touch touch in Input.touches) {
            if(touch.phase == TouchPhase.Began) {
                Vector3 touchPoint = new Vector3(touch.position.x , touch.position.y , 0);
                Ray touchRay = uicam.ScreenPointToRay(touchPoint);
                // A hit on any collider counts. Only the first such touch fires, because setPower
                // then blocks further shots until something clears it.
                if(Physics.Raycast(touchRay)) {
                    if(!setPower) {
                        shootBall();

                    }
                    setPower = true;
                }
            }
        }
    }
    public void OnMouseDowns() {
        // A shot needs more than one second since the last one, but setPower is set even when the
        // shot is refused.
        if(!setPower && (Time.timeSinceLevelLoad - lastShootTime) > 1.0f) {
            lastShootTime = Time.timeSinceLevelLoad;
            shootBall();
        }
        setPower = true;

    }
    void shootBall() {
        // Integer Range excludes the maximum and returns -5 to 4, so each side gets 5 of the 10
        // values.
        int num = UnityEngine.Random.Range(-5,5);
        if(num >= 0) {
            ballPathName = "Ball_Left";
        }
        else {
            ballPathName = "Ball_Right";
        }
        batColider.isTrigger = true;
        DebugStreamer.message = "shoot ball is called"+balltype+"  manytimes is "+maxHitBalls+":"+hitCount+" ishitypeball is "+isHitTypeBall;
        // The bat collider has already been made a trigger at this point. If a clip is still
        // playing, no new ball is launched.
        if(ballAnimation.isPlaying) {
            return;
        }

        if(bowler.OverType.Contains("spin")) {
            balltype = UnityEngine.Random.Range(4,7);
            typeIndicator = Instantiate(typeIndication[0]) as GameObject;

        }
        else if(bowler.OverType.Contains("medium")) {

            balltype = UnityEngine.Random.Range(2,4);
            typeIndicator = Instantiate(typeIndication[1]) as GameObject;
            // Range(1,4) returns 1 to 3, so a medium ball is a hit candidate one time in three,
            // and only up to maxHitBalls of them become hit balls with type 2.
            if(UnityEngine.Random.Range(1,4) < 2) {
                isHitTypeBall = true;
            }
            else {
                isHitTypeBall = false;
            }
            if(isHitTypeBall && hitCount<maxHitBalls) {
                batColider.isTrigger = false;
                hitCount++;
                balltype = 2;
                ballObject.collider.isTrigger = false;
                if(ballPathName.Contains("Left")) {
                    ballTrigger.position = new Vector3(0.42f,2.042f,4.794f);
                }
                else {
                    ballTrigger.position = new Vector3(0.42f,2.042f,4.081733f);
                }
                DebugStreamer.message ="HIT BALL IS INVOKED AND BALLTYPE IS "+balltype;

            }
            else {
                isHitTypeBall = false;
            }
        }
        else if(bowler.OverType.Contains("fast")) {

            balltype = 1;
            typeIndicator = Instantiate(typeIndication[2]) as GameObject;

        }
        Destroy(typeIndicator , 2);
        // Type 5 is mapped to 6, so index 5 of the vector arrays is never used.
        if(balltype == 5) {
            balltype = 6;
        }
        if(ballPathName.Contains("Left")) {
            if(!isHitTypeBall)  {
                ballTrigger.position = leftVector[balltype];
            }
        }
        else {
            // For a non-hit ball on the right, types 1, 2 and 6 are redrawn as 3 or 4, so only
            // rightVector[3] and rightVector[4] are used. A right-side hit ball replaces the
            // position it was given earlier.
            if(balltype == 2 && !isHitTypeBall) {
                balltype = UnityEngine.Random.Range(3,5);
            }
            if(balltype == 1 && !isHitTypeBall) {
                balltype = UnityEngine.Random.Range(3,5);
            }
            if(balltype == 6 && !isHitTypeBall) {
                balltype = UnityEngine.Random.Range(3,5);
            }
            if(!isHitTypeBall) {
                ballTrigger.position = rightVector[balltype];
            }
            if(balltype == 2 && isHitTypeBall) {
                ballTrigger.position = new Vector3(0.42f , 2.042f , -0.1814975f);
            }
        }
        // The clip name is the side followed by the type, so Ball_Left with type 3 becomes
        // Ball_Left3.
        ballPathName = ballPathName + balltype;
        ballpowertext.text = "ball power is "+balltype+"ball path is "+ballPathName;
        Debug.Log("ball power is "+balltype+"ball path is "+ballPathName);
        DebugStreamer.message = "BALL PATH NAME AND POWER  "+ballPathName;
        BallScript.ballState = 1;
        player.isAuto = false;
        player.isState = false;
        BallScript ballScript = ballAnimation.GetComponent<BallScript>();
        ballScript.resetPosition();
        ballScript.gameObject.collider.isTrigger = false;
        if(!ballAnimation.isPlaying) {
            ballAnimation.Play(ballPathName);
        }
        trailRender.enabled = true;
        DebugStreamer.message = "ball play is called ";
        isShoot = true;

    }
}
