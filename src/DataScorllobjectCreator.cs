/*
 * Builds a scrollable list of match entries for the level whose id is saved in PlayerPrefs under
 * "NewselectedLevelID", then scrolls that list by touch and turns taps into scene changes. Start
 * picks button layouts by screen width, resets the shared static flags and calls genScrollobjects
 * and then rechange. genScrollobjects reads that level's text asset and puts entries not yet
 * recorded in the saved progress string ahead of recorded ones. It then creates one scrollObject
 * per line, named after the line and stacked downward, and rechange marks recorded entries as
 * completed. Each Update turns touches into a vertical velocity that moves every object in
 * objectContainer, and a short motionless tap raycasts to pick an entry, the back button or the
 * exit button. Picking an entry saves its line under "stumpitString" and sets a flag that OnGUI
 * uses to draw a loading image and load the match scene.
 */
using UnityEngine;

public class DataScorllobjectCreator : MonoBehaviour
{
	public static Vector3 lastSlotPosition;
	private bool isClick;
	public float factorSpeed;
	public float verticalSpeed ;
	public static int movementCounter = 0;
    
	public TextAsset[] databaseAsset;
	public string[] database ;
	/// <summary>
	/// Static so other scripts can block scrolling in one direction; counter checks them before
	/// moving, and Start clears them because static values outlive a scene reload.
	/// </summary>
	public static bool stopMovementUpWards;
	public static bool stopMovementDownWards;
	
	/// <summary>
	/// Element count of the final split minus one; because every kept line ends in "\n", this
	/// equals the number of kept lines. With no usable lines, both halves are null, concatenate to
	/// "", split to one empty element, and the result is 0.
	/// </summary>
	public static int databaseLength;
	public Texture Image0;
	public Texture Image1;
	public Texture Image2; 
	public Texture rightEmpty;
	string selectedLevel;
	public GUIText debugText;
	
	public GameObject scrollObject;
	public printFirstobjectY stopScript;
	int slotCount;
	bool firstOne;
	/// <summary>
	/// Indexed by database position rather than by kept-slot count, so it must be at least as long
	/// as the split array, and slots of discarded lines stay null.
	/// </summary>
	public GameObject[] objectContainer;
	string sortedMatches;
	string wonMatches;
	 /// <summary>
	 /// The layout is set in three passes so that the widest matching threshold wins: at a width of
	 /// 600 both checks pass, and the last one leaves a y divisor of 11.81.
	 /// </summary>
	 void Start()
	{
		
		Time.timeScale = 1;
		bars [1] = new Vector4 (3.02f, 10.33f, 2.72f, 6.857f);
		bars [0] = new Vector4 (0, 10.33f, 2.72f, 6.857f);
		bars [2] = new Vector4 (1.55f  , 10.33f, 2.72f, 7.34f);
		if (Screen.width >400) {
			bars [1] = new Vector4 (3.02f, 11.69f, 2.72f, 6.857f);
			bars[0] = new Vector4 (0, 11.69f, 2.72f, 6.857f);
			bars [2] = new Vector4 (1.55f  , 11.69f, 2.72f, 7.34f);
		}
		if (Screen.width >500) {
			bars [1] = new Vector4 (3.02f, 11.81f, 2.72f, 6.857f);
		bars[0] = new Vector4 (0, 11.81f, 2.72f, 6.857f);
		bars [2] = new Vector4 (1.55f  , 11.81f, 2.72f, 7.34f);
		}
		
		lastSlotPosition = new Vector3 (0, -5, 0);
		ScrollDimensions = new Rect (0,10, Screen.width+58, Screen.height);
		Debug.Log ("database at start is  "+databaseAsset [PlayerPrefs.GetInt ("NewselectedLevelID")].text);
		Debug.Log("selected level is "+selectedLevel);
		stopMovementUpWards =false;
		stopMovementDownWards =false;
		movementCounter = 0;
		genScrollobjects ();
		rechange ();
	}
	public string storedData;
	/// <summary>
	/// Each comma line is expected to hold at least five fields, with two country names followed by
	/// balls, wickets and runs. Fields 2–4 joined with commas form the key searched for in the
	/// saved progress string. For example, "India,England,12,3,40" uses the key "12,3,40" and goes
	/// to the completed group if that text is present.
	/// </summary>
	void genScrollobjects()
	{
	
		database = databaseAsset [PlayerPrefs.GetInt ("NewselectedLevelID")].text.Split ("\n" [0]);
		// The progress key is the level id written as text, so level 3 reads the string saved
		// under "3".
		storedData =PlayerPrefs.GetString (""+PlayerPrefs.GetInt ("NewselectedLevelID"));
		
		
		Debug.Log ("stored iss"+storedData);
		
		foreach (string  item in database) {
		
			
			// Lines without a comma, such as blank lines, are left out of both groups.
			if (item.Contains (",")) {
				string[] storedWord =item.Split (","[0]);
				
				if (!storedData.Contains (storedWord [2] + "," + storedWord [3] + "," + storedWord [4])) {
					
					sortedMatches += item + "\n";
				}
				
				else {
					
					wonMatches += item + "\n";
				}
			}
		}
		// Putting completed matches after pending ones makes unplayed matches appear at the top of
		// the list.
		sortedMatches += wonMatches;
		 database = sortedMatches.Split ("\n" [0]);
		
		Debug.Log ("sorted string contains"+sortedMatches);
		databaseLength = (database.Length -1);
		
		
		for (int i =0; i<= (database.Length -1 ); i++) {
			
			GameObject go =Instantiate (scrollObject) as GameObject;
		
			
			// Only the first object created gets printFirstobjectY, even if that object is later
			// destroyed for being empty.
			if (!firstOne) {
				go.AddComponent<printFirstobjectY>();
				firstOne =true;
				
			}
			
			if (database [i] !=null) {
				go.name =database [i];
			}
			
			
			// The empty element after the final "\n" ends up here and is destroyed. A name still
			// containing "Object" is also discarded.
			if ((go.name == string.Empty) || (go.name.Contains ("Object")  )) {
				Destroy (go);
			}
			else {
				// The drop is based on the count of kept objects, so discarded lines leave no
				// gaps: the third kept object moves down by 2 × 1.87 = 3.74.
				go.transform.Translate (0, -slotCount*1.87f, 0);
				objectContainer [i] =go;
				slotCount ++;
				
				databaseScrollableObject scrollableObject =go.GetComponent<databaseScrollableObject>();
				
				// This check looks for the whole line in the progress string; rechange later
				// repeats the test using only the three-field key.
				if (storedData.Contains (database [i])) {
					
					
					
					scrollableObject.isCompletedLevel =true;
					
				
				}
				
				scrollableObject.changeParameters ();
			}
		}
		
	}
 /// <summary>
 /// Reloads the progress string and flags every object whose balls, wickets and runs key appears in
 /// it, then refreshes its display. Null slots are skipped.
 /// </summary>
 void rechange ()
	{
		
		storedData =PlayerPrefs.GetString (""+PlayerPrefs.GetInt ("NewselectedLevelID"));
		foreach (GameObject item in objectContainer) {
			if (item == null)
				continue;
			 string[] storedWord =item.name.Split (","[0]);
			if (storedData.Contains ( storedWord [2] + "," + storedWord [3] + "," + storedWord [4])) {
				databaseScrollableObject scrollableObject = item.GetComponent<databaseScrollableObject> ();
				if( scrollableObject==null)
				{
					debugText.text +="\n::ds2o2 is null ";
				}
				scrollableObject.isCompletedLevel = true;			
				
				scrollableObject.changeParameters ();
			}
		}
		
	}
	
	void OnDoubleClick()
	{
		Debug.Log ("Double Clicked!");
		touchOrClick (Input.mousePosition);
	}
	private float ttime2;
	private float doubleClickStart = 0f;
	/// <summary>
	/// Scheduled 0.5 s after a touch ends; until it runs, the last swipe velocity keeps moving the
	/// list each frame, which gives a short coast.
	/// </summary>
	void stopV()
	{
		v=0;
		
	}
	private float littleY=0;
 	
	float v=0;
	private bool isMoved;
	private bool  isScrolling=false;
	private float  endedTime;
	float  staticTouchCount;
	bool decreaseV;
	/// <summary>
	/// Runs once per frame. Began zeroes the velocity and stores the start time in endedTime. Moved
	/// takes deltaPosition.y as the velocity, with a dead zone that zeroes any value strictly
	/// between -2.5 and 2.5 (1.8 becomes 0, 3.2 stays). Ended counts as a tap only if the touch
	/// lasted under 0.2 s, tapCount is positive and v is 0.
	/// </summary>
	void counter()
	{
		
		
		
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began ) {
			
				v=0;
				isMoved = false;staticTouchCount=0;
				endedTime=Time.timeSinceLevelLoad;
			}
			else if(touch.phase ==TouchPhase.Moved)
			{
				isMoved =true;
				v= touch.deltaPosition.y;
				
				if(v>0  && v <2.5f)
				{
					v=0;
				}
				if(v<0  && v >-2.5f)
				{
					v=0;
				}
				staticTouchCount =0;
			}
			else if (touch.phase ==TouchPhase.Ended)
			{
				this.Invoke ("stopV", 0.5f);
				staticTouchCount =0;
				
				Debug.Log ("timeValuse is "+(Time.timeSinceLevelLoad-endedTime)+"tap is "+touch.tapCount+"ismoved is "+isMoved +"v is "+v );
				if((Time.timeSinceLevelLoad-endedTime <0.2f)&& ( touch.tapCount >0 ) && (v==0) ){
						touchOrClick (touch.position);
				}
			} 
			else if(touch.phase ==TouchPhase.Stationary)
			{
				staticTouchCount +=Time.timeScale;
				
			}
		}
		
		
		
		
		
		// Because of the dead zone, a nonzero v is at least 2.5 in size, so the 0.09 threshold
		// only filters out zero. Each object moves v/32 per frame, so v = 3.2 moves it 0.1 units.
		// Each stop flag blocks one direction only.
		if (v > 0.09f && !stopMovementUpWards ) {
			foreach (GameObject item in objectContainer) {
				if(item ==null)
				{
					continue;
				}
				item.transform.Translate (0, v/32   , 0);
			}
		} else if (v < -0.09f && !stopMovementDownWards ) {
			foreach (GameObject item in objectContainer) {
				if(item ==null)
				{
					continue;
				}
				item.transform.Translate (0, v/32  , 0);
			}
		}
		
	
	}
	
	
	public Texture blackBackSide;
	public Texture[] flags;
	public GUISkin skin ;
	public float[] buttonsWidthAndHeight;
	public float[] flagWidthAndHeight;
	public float[] threeTexts;
	public float nextflag;
	public float[] nextSlotY ;
	public int[] levelId;
	
	public Texture loadingImage;
	bool isTimetoLoad;
	public 	Texture empty;
	public Texture back;
	public  Texture exit;
	
	
	/// <summary>
	/// In each Vector4, x divides the screen width to give the left edge, y gives the top edge as
	/// height − height/y, z divides the width and w divides the height. For example, a height of
	/// 800 with y = 10.33 puts the top at about 722.6.
	/// </summary>
	public Vector4[] bars = new Vector4 [5] ;
	public Vector2 scrollPosition = Vector2.zero;
	public Rect ScrollDimensions =  new Rect(0,300,100,100);
	 
	/// <summary>
	/// Draws one IMGUI row per database entry, with two flags and three fixed labels, and stops at
	/// the first null or empty entry.
	/// </summary>
	void stopOnGUI()
	{
		GUI.skin =skin;
		int item=0;
		scrollPosition = GUI.BeginScrollView(ScrollDimensions, scrollPosition, 
			new Rect(0, 0, 220, Screen.height*8)  );
		for (; database [item]!=null && database [item] !=string.Empty; item++) {
			
			string[] words = database [item].Split ( ',');
			Debug.Log("line is "+ words[0]);
			GUI.DrawTexture(new Rect(0,item*nextSlotY[0],Screen.width -Screen.width/ buttonsWidthAndHeight[0],Screen.width- Screen.width/ buttonsWidthAndHeight[1] ),blackBackSide);
			
			GUI.DrawTexture(new Rect(0,item*nextSlotY[1]+Screen.width/flagWidthAndHeight[2], Screen.width - Screen.width/flagWidthAndHeight[0],  Screen.width - Screen.width/flagWidthAndHeight[1]),flags[getCountryId(words [0])]);
			
			GUI.DrawTexture(new Rect( Screen.width/ nextflag,item*nextSlotY[1]+Screen.width/flagWidthAndHeight[2], Screen.width - Screen.width/flagWidthAndHeight[0],  Screen.width - Screen.width/flagWidthAndHeight[1]),flags[getCountryId(words [1])]);
	
			GUI.Label(new Rect((Screen.width /threeTexts[0] ),item * nextSlotY[2]+Screen.width / threeTexts[1], 200, 80),"123 Runs");
			
			GUI.Label(new Rect((Screen.width /threeTexts[0] ),item * nextSlotY[3]+Screen.width / threeTexts[2] , 200, 80),"10 WicketsLeft");
			GUI.Label(new Rect((Screen.width/ threeTexts[0] ),item * nextSlotY[4]+Screen.width / threeTexts[3], 200, 80),"34 ballsLeft");
			
		}
		GUI.EndScrollView();
		
		
	}
	

	void Update()
	{
		counter ();
		
		if (Input.GetKey(KeyCode.Escape ))
		{
			Application.LoadLevel("levelSelection");
		}
	}
	
	/// <summary>
	/// Returns an index into flags. The first name that matches as a substring wins, matching is
	/// case-sensitive, and any other name returns 0, the same index as Australia.
	/// </summary>
	int getCountryId(string countryName)
	{
		if (countryName.Contains ("India")) {
			
			return 2;
		}else if (countryName.Contains ("Australia")) {
			
			return 0;
		}
		else if (countryName.Contains ("England")) {
			
			return 1;
		}
		else if (countryName.Contains ("New Zealand")) {
			
			return 3;
		}
		else if (countryName.Contains ("Pakistan")) {
			
			return 4;
		}
		else if (countryName.Contains ("South Africa")) {
			
			return 5;
		}
		else if (countryName.Contains ("Sri Lanka")) {
			
			return 6;
		}
		else if (countryName.Contains ("West indies")) {
			
			return 7;
		}
		
		return 0;
	}
	/// <summary>
	/// Casts a ray up to 100 units. If nothing is hit, the collider is null and the method returns.
	/// The "Player" tag is checked first; after that, names containing "back" or "exit" schedule a
	/// scene change with a delay so the sound can start.
	/// </summary>
	void touchOrClick(Vector3 screenPoint)
	{
		
		Ray ray = camera.ScreenPointToRay(screenPoint);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit ,100)) {
			
			Debug.Log("hitted name is "+hit.collider.gameObject.name);
		}
		if (hit.collider == null)
			return;
		 if(hit.collider.tag =="Player")
		{
			
			
			
			
			// The tapped object's name is the full match line, passed to the next scene through
			// PlayerPrefs.
			PlayerPrefs.SetString("stumpitString",hit.collider.gameObject.name);
				audio.Play();
			this.Invoke("loadLevel", 0.3f);
		}
		else if(hit.collider.name.Contains("back"))
		{
			this.Invoke("backf",0.2f);
			audio.Play();
		}
		
		else if(hit.collider.name.Contains("exit"))
		{
			this.Invoke("exitf",0.2f);
			audio.Play();
		}
	}
	
	/// <summary>
	/// Once loadLevel has set the flag, each OnGUI call draws the loading image before asking for
	/// the match scene.
	/// </summary>
	void OnGUI()
	{
		drawBars ();
		if (isTimetoLoad) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), loadingImage);
			Application.LoadLevel ("Stadium_01_Low3-stumpit");
		}
	}
/// <summary>
/// Image2's button has no action, Image1's quits and Image0's returns to level selection, each
/// after a 0.2 s delay.
/// </summary>
void drawBars()
	{
		
		if (GUI.Button (new Rect(Screen.width/bars [1].x  ,Screen.height-(Screen.height/bars[1].y), Screen.width/ bars[1].z   , Screen.height/bars[1].w )  ,Image2,GUIStyle.none)) {
			
		}
		
		if (GUI.Button (new Rect(Screen.width/bars [2].x ,Screen.height-(Screen.height/bars[2].y), Screen.width/ bars[2].z   , Screen.height/bars[2].w ),Image1,GUIStyle.none)) {
			this.Invoke("exitf",0.2f);
			audio.Play();
		}
		
		if (GUI.Button (new Rect(0,Screen.height-(Screen.height/bars[0].y), Screen.width/ bars[0].z   , Screen.height/bars[0].w ),Image0,GUIStyle.none)) {
			this.Invoke("backf",0.2f);
			audio.Play();
		}
	}
	/// <summary>
	/// Sets a flag instead of loading the scene directly, so that OnGUI draws the loading image
	/// first.
	/// </summary>
	void loadLevel()
	{
		isTimetoLoad=true;
	}
	void backf()
	{
		
		Application.LoadLevel ("levelSelection");
	}
	void exitf()
	{ 
		Application.Quit ();
	}
	void OnGUIss()
	{
		if (GUI.Button (new Rect(Screen.width/2.891f,Screen.height-(Screen.height/11), Screen.width/ 3.2f , Screen.height/6.857f ),empty,GUIStyle.none)) {
			
		}
		
		if (GUI.Button (new Rect(0,Screen.height-(Screen.height/11), Screen.width/ 2.72f , Screen.height/6.857f ),exit,GUIStyle.none)) {
			
		}
		
		if (GUI.Button (new Rect(Screen.width/1.578f,Screen.height-(Screen.height/11), Screen.width/ 2.72f , Screen.height/6.857f ),back,GUIStyle.none)) {
			
		}
	}

}
