/*
 * Runs a match scene from the comma-separated "stumpitString" preference, where field 0 is the
 * batting side, 1 the bowling side, 2 the ball limit, 3 a wicket count and 4 a score. Start fills
 * the scoreboard and player materials, snapshots the stumps and starts polling winOrLossStumpIt
 * every 0.1 s. That poll schedules isLostC or isWinC, which fade in a result texture and call
 * stopGame. stopGame freezes time and sets isBack, which makes OnGUI draw the navigation and share
 * buttons. Update and lateBallDisplay keep ballCountRound within an over and count finished overs
 * in anotherRounter.
 */
using UnityEngine;
using System;

public class gameController : MonoBehaviour 
{
	
	public TextMesh matchNameText;
	public TextMesh battingCountry;
	public TextMesh bowlingCountry;
	public TextMesh battingScore;
	public TextMesh battingWicketsInHand;
	public TextMesh bowlingScore;
	public TextMesh bowlingWickets;
	public Material playerMaterial;
	public GameObject[] displayRunsContainer;
	public TextMesh[] textDisplay;
	public TextMesh[] rewriteTextDisplay;
	public Renderer[] directorRenderes;

	public BallScript ballScript;
	public Animation playerAnimation;
	//wickets transform
	public GameObject[] wicketsContainer;
	public GameObject[] wicketsStoredData;

	private int batwickets;
	private int TargetScore;
	/// <summary>
	/// Fields of the selectedMatch2 record; in rewrite mode, indices 7 to 12 hold the six balls and
	/// index 13 an extra ball.
	/// </summary>
	public string[] divide;
	private string[] threeBattingScore;
	public GUITexture[] winOrLossTextures;
	public GUIText debugText ;
	public string mode;

	public Transform powerBar;
	public TextMesh[] free1;
	public SkinnedMeshRenderer skinRender;
	public SkinnedMeshRenderer bowlerskinRender;
	public  AudioSource winSound ;
	public  AudioSource lostSound ;
	public   Texture facebookImage;
	public   Texture twitterImage;
	public string facebookAppID = "YOUR_FACEBOOK_APP_ID";
	private string[] stumpItString;
	private int wicketAnotherIncrementor;
	private int batScore;

	private float changeScoreTime = 0f;
	private int changeCount;
	private int lossCounter;
	/// <summary>
	/// Ball limit used only by winOrLossOld; being static, it keeps its value across scene loads.
	/// </summary>
	public static int mode2 = 0;
	private bool justOnceSave;
	public bool winORLoss;
	private bool isBack;
	public Texture backImage;
	public Texture Image0;
	public Texture Image1;
	public Texture Image2;
	public string itunesID;

	private float colorCount = 0;
	public Transform cameraUI;
	private bool isWin;

	//pausing

	public GUITexture pauseImage;
	private bool justOnceWinSound;
	private bool justOnceLostSound;
	//twitter
	public GameObject posted;
	public Vector4[] bars = new Vector4[5];
	/// <summary>
	/// Count of completed overs; share messages compute balls as ballCountRound + 6 *
	/// anotherRounter, so 2 overs and 3 balls give 15.
	/// </summary>
	public int anotherRounter = 1;

	public Animation camAnimation;
	private bool camOnce = false;
	public static int gameCount;
	private float countTime;


	
	void reSize()
	{
			
			// Both result textures cover the whole screen but start at alpha 0, so they stay
			// invisible until isLostC, isWinC or stopGame raises the alpha.
			winOrLossTextures[0].pixelInset =new Rect(0,0,Screen.width,Screen.height);
			winOrLossTextures[1].pixelInset =new Rect(0,0,Screen.width,Screen.height);
			winOrLossTextures[0].color=new Color(0.5f, 0.5f, 0.5f ,0.0f);
			winOrLossTextures[1].color=new Color(0.5f, 0.5f, 0.5f ,0.0f);
		
	}

	void newInvokeAndroidAndIOS()
	{
		// Start schedules this twice, at 1 s and 2 s, so the plugin setup, the logout and the ad
		// hiding all run twice.
		FacebookAndroid.init( facebookAppID );

		TwitterAndroid.init( "YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET" );
		
		if( TwitterAndroid.isLoggedIn() )
		{
			TwitterAndroid.logout();
		}
		AdvertisementHandler.HideAds();
	}
	
	void Start ()
	{
		anotherRounter = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Invoke ("newInvokeAndroidAndIOS",1);
		Invoke ("newInvokeAndroidAndIOS",2);
		setBarSizes ();
		stumpItString = PlayerPrefs.GetString("stumpitString").Split (',');
		DebugStreamer.message = "selected string is :" + PlayerPrefs.GetString("stumpitString");
		changePlayerTextures (stumpItString[0],skinRender);
		changePlayerTextures (stumpItString[1],bowlerskinRender);
		battingCountry.text = changeCountryText (stumpItString[0]);
		bowlingCountry.text = changeCountryText (stumpItString[1]);
		int battingCount = int.Parse(stumpItString[4]);
		// Random.Range with integers excludes the upper bound, so the shown score is 8 to 13 below
		// field 4; for example 69 shows as 56 to 61.
		battingScore.text = "" + (battingCount - UnityEngine.Random.Range (8,14));
		bowlingScore.text =stumpItString[4];
		// Field 3 is the number of wickets still to take, so 3 shows 7 in hand; winOrLossStumpIt
		// declares a win once this text reaches 10.
		battingWicketsInHand.text = ""+(10-int.Parse(stumpItString[3]));
		PlayerPrefs.SetInt ("wicketsCounts",int.Parse(stumpItString[3]));
		bowlingWickets.text = ""+UnityEngine.Random.Range(7,9);
		audio.volume = 1;
		// Starts the result poll before the rest of Start has run; a first call at time 0 still
		// runs inside this frame, so stumpItString must already be parsed here.
		InvokeRepeating ("winOrLossStumpIt",0,0.1f);
		reSize ();
		winORLoss = false;
		mode = PlayerPrefs.GetString ("mode");

		Debug.Log ("selected mode is " + mode);
		debugText.text = "sss" + mode;
		// Snapshots the starting stump poses; resetWickets later restores this snapshot.
		storeWicketsData ();


		//value initizaltion
		string selectedMatch = PlayerPrefs.GetString("selectedMatch2", ",4-Mar-11,World cup 2011,West Indies,Bangladesh,69,3,0,1,0,1,0,1,,12.2,WI,BAN");
		Debug.Log (" selected match is "+selectedMatch );
		divide = selectedMatch.Split(',');

		//set ups for to batting and bowling score in stumpit

		batwickets = UnityEngine.Random.Range (6,9);
	
		// Assigned here but not read anywhere in this class.
		TargetScore = 10;
		bowlingScore.text = ""+(int.Parse (stumpItString[4]));

		
		// changeScoreTime is 0 and timeSinceLevelLoad is near 0 here, so the 4-second gate in
		// changeScoreBoard keeps this call from doing anything.
		changeScoreBoard();


		if (mode == "rewrite") 

		{
			for (int a=0;a<6;a++)
			{
				// The stored code 44 is shown as W and an empty entry as 0; changeScoreBoard
				// compares these display texts with ballScript.overRuns.
				string splits = divide[7+a];
				if (splits == string.Empty)
					splits = "0";
				else if (splits == "44")
					splits = "W";
				rewriteTextDisplay[a].text = splits;
			}

			Debug.Log ("divide 13 is "+ divide[13]);
			// An empty field 13 means no extra ball, so the seventh run slot is hidden.
			if (divide[13] != string.Empty)
			{
				Debug.Log ("actually control came to divide13"+divide[13]);
				displayRunsContainer[6].active = true;
				rewriteTextDisplay[6].text = divide[13];
			}
			else
			{
				displayRunsContainer[6].active = false;
				rewriteTextDisplay[6].text = string.Empty;
			}
		}
		else if (mode == "freemode")
		{
			displayRunsContainer[6].active = false;
			rewriteTextDisplay[6].text = string.Empty;
		}


	}

	/// <summary>
	/// wicketsStoredData is walked in step with wicketsContainer, so it must have at least as many
	/// entries.
	/// </summary>
	public void storeWicketsData()
	{
		int increment =0;
		foreach(GameObject g in wicketsContainer)
		{
			wicketsStoredData[increment].transform.position = g.transform.position;
			wicketsStoredData[increment].transform.rotation = g.transform.rotation;
			increment++;
		}
	}

	public void resetWickets()
	{
		int increment =0;

		foreach(GameObject g in wicketsContainer)
		{
			g.transform.position = wicketsStoredData[increment].transform.position;
			g.transform.rotation = wicketsStoredData[increment].transform.rotation;
			increment++;
		}
	}


	void changeBowlingStyle ()
	{
		// The integer overload excludes 4, so only cases 1 to 3 are chosen.
		switch(UnityEngine.Random.Range (1,4))
		{
		case 1 :
			bowler.OverType = "fast";
			break;
		case 2 :
			bowler.OverType = "spin";
			break;
		case 3 :
			bowler.OverType = "medium";
			break;
		default :
			bowler.OverType = "fast";
			break;
		}
	}

	public void changeScoreBoard()
	{
			// Throttles the update to at most one per 4 seconds of level time; calls inside that
			// window change nothing.
			if ((Time.timeSinceLevelLoad-changeScoreTime) > 4)
			{
			changeBowlingStyle ();
			changeScoreTime = Time.timeSinceLevelLoad;
				changeCount ++;
				DebugStreamer.message = "scoreBoard change is called for time " + changeCount + " at time " + Time.time;
			
				ballScript.ballCountRound ++;
				lossCounter ++;
				wicketAnotherIncrementor = batwickets;
			
			for(int a =0;a<7;a++)
			{
				// "-5" marks an empty ball; its slot stays visible but shows blank text.
				if (ballScript.overRuns[a] != "-5")
				{
					displayRunsContainer[a].active = true;
					textDisplay[a].text = ballScript.overRuns[a];
				}
				else if (ballScript.overRuns[a] == "-5")
				{
					displayRunsContainer[a].active = true;
					textDisplay[a].text = string.Empty;

				}
			}


			batScore = 3;
			if (mode != "freemode")
			{
				if ((ballScript.ballCountRound >= 1)&&(mode == "rewrite"))
				{
					// Checks each ball played this over against the recorded display; the first
					// mismatch shows the loss texture and loads the database scene.
					for (int rewrite =0;rewrite <= (ballScript.ballCountRound-1);rewrite ++)
					{
						if (ballScript.overRuns[rewrite] != rewriteTextDisplay[rewrite].text )
						{
							winOrLossTextures[1].color = new Color(0.5f, 0.5f, 0.5f ,1);
							winOrLossTextures[0].color=new Color(0.5f, 0.5f, 0.5f ,0.0f);
							loadDatabase();
							powerBar.position = new Vector3 (555,555,555);
						}
					}
				}
			}
		}
		
	}

	void setBarSizes() 
	{
		// Each Vector4 holds divisors: x divides screen width for the left edge, y sets the
		// distance from the bottom, and z and w divide width and height for the size. At a width
		// of 480, only the first threshold passes, so y is 11.69.
		bars[1] =  new Vector4(3.02f,10.33f,2.72f,6.857f);
		bars[0] =  new Vector4(0f,10.33f,2.72f,6.857f);
		bars[2] =  new Vector4(1.55f,10.33f,2.72f,7.34f);
		if (Screen.width > 400) {
						bars[1] =  new Vector4 (3.02f,11.69f,2.72f,6.857f);
			bars[0] =  new Vector4(0,11.69f,2.72f,6.857f);
			bars[2] =  new Vector4(1.55f,11.69f,2.72f,7.34f);
				}
		if (Screen.width > 500) {
						bars[1] =  new Vector4(3.02f,11.81f,2.72f,6.857f);
			bars[0] =  new Vector4(0,11.81f,2.72f,6.857f);
			bars[2] =  new Vector4(1.55f,11.81f,2.72f,7.34f);
				}
	}
	void OnGUI ()
	{
		// isBack is set only by stopGame, so these buttons appear only after a match ends.
		if (isBack) 
		{
			if (GUI.Button (new Rect((Screen.width/bars[1].x),(Screen.height - (Screen.height/bars[1].y)),(Screen.width/bars[1].z),(Screen.height/bars[1].w) ), Image2,GUIStyle.none))
			{

			}
			if (GUI.Button (new Rect((Screen.width/bars[2].x),(Screen.height - (Screen.height/bars[2].y)),(Screen.width/bars[2].z),(Screen.height/bars[2].w) ), Image1,GUIStyle.none))
			{

			}
			if (GUI.Button (new Rect(0,(Screen.height - (Screen.height/bars[0].y)),(Screen.width/bars[0].z),(Screen.height/bars[0].w) ), Image0,GUIStyle.none))
			{
				Application.LoadLevel("database");

			}
			// The share buttons below are drawn only after a win.
			if (!isWin)
			return;

			if (GUI.Button (new Rect((Screen.width/5.8f) , (Screen.height/1.8f ),(Screen.width/4) ,(Screen.width/4)), facebookImage,GUIStyle.none))
			{
				int balls = ballScript.ballCountRound+(6*anotherRounter);
				
				FacebookAndroid.showPostMessageDialogWithOptions("https://play.google.com/store/apps/details?id=com.example.stumpit","Play Stump IT with me ","http://media.example/stumpit.png",
				                                                 " stumped "+ stumpItString[3]+" Wickets in just "+balls+" balls ,  Can you do it too? Take the challenge Now ! ");
			}
			if (GUI.Button (new Rect((Screen.width/1.7f) , (Screen.height/1.8f),(Screen.width/4) ,(Screen.width/4)), twitterImage,GUIStyle.none))
			{
				int balls = ballScript.ballCountRound+(6*anotherRounter);
				string shareLastMessage = "Play Stump IT with me  , stumped  "+stumpItString[3]+" wickets in just  "+balls+" balls , " +
					" Can you do it too? Take the challenge Now !" +
						" https://play.google.com/store/apps/details?id=com.example.stumpit ";

				// The posted marker is spawned on every tap and destroyed 0.8 s later.
				GameObject image = Instantiate(posted) as GameObject;

				// With no login, the dialog is shown and postUpdate is called right away without
				// waiting for the login to finish.
				if( !TwitterAndroid.isLoggedIn() )
				{
					TwitterAndroid.showLoginDialog();
					TwitterAndroid.postUpdate( shareLastMessage );  
				}else
				TwitterAndroid.postUpdate( shareLastMessage );
				
				Destroy( image, 0.8f );
			}
		}
	}



	void stopGame ()
	{
		Debug.Log ("ballis "+(ballScript.ballCountRound+(6*(anotherRounter))));
		isBack = true ;
		if (isWin)
		{
			winOrLossTextures [0].color = new Color(0.5f, 0.5f, 0.5f ,1);
		}
		else 
		{
			winOrLossTextures[1].color = new Color(0.5f, 0.5f, 0.5f ,1);
		}
		// A time scale of 0 freezes scaled time for the rest of the scene; levelSelection sets it
		// back to 1.
		Time.timeScale =0;
	}

	
	void isLostC ()
	{
		// Each call raises the alpha of the loss texture by 0.02, so repeated scheduling makes the
		// texture fade in.
		colorCount += 0.02f;
		winOrLossTextures[1].color = new Color(0.5f, 0.5f, 0.5f ,colorCount);
		Invoke ("stopGame",0);
		pauseImage.pixelInset =  new Rect(0,0,0,0);
		if (!justOnceLostSound)
		{
			lostSound.Play();
			cameraUI.position = new Vector3(222,222,222);
		}
		else
		{
			justOnceLostSound = true;
		}
	}

	void isWinC ()
	{
		isWin = true;
		colorCount += 0.03f;
		winOrLossTextures[0].color = new Color(0.5f, 0.5f, 0.5f ,colorCount);
		// justOnceSave limits the save, the sound and stopGame to the first call, while the alpha
		// keeps rising on later calls.
		if (!justOnceSave)
		{
			cameraUI.position = new Vector3 (222,222,222);
			string storedData = PlayerPrefs.GetString(""+PlayerPrefs.GetInt("NewselectedLevelID"));
			string[] matchWords = PlayerPrefs.GetString ("stumpitString").Split(","[0]);
			// Saves "field2,field3,field4" as a new first line under the key for the selected
			// level, unless that text is already present; levelUnlocks counts these lines.
			if (!storedData.Contains(""+matchWords[2]+","+matchWords[3]+","+matchWords[4]))
			{
				PlayerPrefs.SetString(""+PlayerPrefs.GetInt("NewselectedLevelID"),""+matchWords[2]+","+matchWords[3]+","+matchWords[4]+"\n"+storedData);	
			}
			justOnceSave = true;
			winSound.Play();
			Invoke ("stopGame",0);
			pauseImage.pixelInset =  new Rect(0,0,0,0);
		}
		
	}

	void winOrLossStumpIt()
	{
		// Runs every 0.1 s, so while a condition holds, a new delayed isLostC or isWinC is queued
		// on every poll.
		if (lossCounter >= int.Parse(stumpItString[2]))
		{
				Invoke ("isLostC",3);
		}
		if (int.Parse(battingWicketsInHand.text) >= 10)
		{
			Invoke ("isWinC",3);
			if (!camOnce)
			{
				camAnimation["camUp"].speed = 0.5f;
				camAnimation.Play("camUp");
				camOnce = true;
			}
			AdvertisementHandler.ShowAds();
		}


	}

	/// <summary>
	/// Loss at 10 wickets in hand, win when the batting score passes the bowling score, and loss
	/// when balls exceed mode2 without passing it; on a win, the match name is appended to the key
	/// selectedLevel2 + mode after an "@".
	/// </summary>
	void winOrLossOld()
	{
		if (int.Parse(battingWicketsInHand.text) >= 10)
		{
			winORLoss = true;
			winOrLossTextures[1].color = new Color(0.5f, 0.5f, 0.5f ,1);
			winOrLossTextures[0].color=new Color(0.5f, 0.5f, 0.5f ,0.0f);
			powerBar.position = new Vector3 (5555,5555,5555);
			loadDatabase();
		}
		else if (int.Parse (battingScore.text) > int.Parse (bowlingScore.text))
		{
			winORLoss = true;

			winOrLossTextures[0].color = new Color(0.5f, 0.5f, 0.5f ,1);
			winOrLossTextures[1].color=new Color(0.5f, 0.5f, 0.5f ,0.0f);
			powerBar.position = new Vector3 (5555,5555,5555);
			{
				if (!justOnceSave)
				{
					string keyName = PlayerPrefs.GetString("selectedLevel2");
					string matchName = PlayerPrefs.GetString("selectedMatch2");
					string previous = PlayerPrefs.GetString(keyName+mode);
					if (!previous.Contains(""+matchName))
					{
						PlayerPrefs.SetString(keyName+mode,previous+"@"+matchName);
					}
					justOnceSave = true;
				}
				loadDatabase();
			}
		}
		else if (((ballScript.ballCountRound) > mode2)&&( int.Parse(battingScore.text) <=int.Parse(bowlingScore.text)))
		{
			winORLoss = true;
			winOrLossTextures[1].color = new Color(0.5f, 0.5f, 0.5f ,1);
			winOrLossTextures[0].color=new Color(0.5f, 0.5f, 0.5f ,0.0f);
			powerBar.position = new Vector3 (5555,5555,5555);
			
			loadDatabase();
		}
	}

	void loadDatabase ()
	{
		// The static value survives the scene change, so the database scene can read it.
		gameCount = 55;
		Application.LoadLevel("database");
	}

	void changePlayerTextures (string batCountry , SkinnedMeshRenderer skinRenders)
	{
		// Material files are looked up by the upper-cased country name under Resources.
		batCountry = batCountry.ToUpper();

		skinRenders.material = Resources.Load(("_Import/_Characters/Materials/"+batCountry),typeof(Material)) as Material;

	}

	void lateBallDisplay()
	{
		// Clears the over and its seven display slots.
		ballScript.ballCountRound = 0;
		for(int a =0;a<7;a++)
		{
			ballScript.overRuns[a] = string.Empty;
			textDisplay[a ].text = string.Empty;
			
		}

		// Update can queue this call many times per over, so anotherRounter goes up at most once
		// every 3 seconds.
		if ((Time.timeSinceLevelLoad-countTime) > 3)
		{
			countTime = Time.timeSinceLevelLoad;
			anotherRounter ++;
		}
	}
	
	void Update ()
	{
		if (ballScript.ballCountRound >= 6)
		{
			// This runs every frame while the count is 6 or more, so many delayed calls can be
			// queued before the first one resets the count.
			Invoke ("lateBallDisplay",1.5f);
		}
	}
	
	string changeCountryText (string countryName)
	{
		// Checks run in order and the first match wins; only the West Indies check ignores case,
		// and an unknown name gives an empty string.
		if (countryName.Contains("India"))
			return "Ind";
		else if (countryName.Contains("Australia"))
			return "Aus";
		else if (countryName.Contains("England"))
			return "Eng";
		else if (countryName.Contains("New Zealand"))
			return "NZ";
		else if (countryName.Contains("Pakistan"))
			return "Pak";
		else if (countryName.Contains("South Africa"))
			return "SF";
		else if (countryName.Contains("Sri"))
			return "Sri";
		else if (countryName.ToLower().Contains("west indies"))
			return "WI";
		return string.Empty;
	}
	
	/// <summary>
	/// Logs the error when one is given, and otherwise logs the result object.
	/// </summary>
	private void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
		}
		else
		{
			Prime31.Utils.logObject( result );
		}
	}
}
