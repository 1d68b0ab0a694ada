/*
 * Level-select menu. A left click casts a ray through cam, and the name of the object hit picks
 * the action: a level name plays a sound and loads the database scene after 0.5 s, "back" opens
 * the main menu, "exit" quits, and "locked" opens the store URL. Start locks every tile when the
 * "isFull" preference is -1, and OnGUI draws three bottom buttons using the same bar divisors as
 * gameController.
 */
using UnityEngine;

public class levelSelection : MonoBehaviour 
{
	public GameObject[] texts;
	public Texture rightEmpty;
	public Texture lockedImage;
	public Camera cam;
	public int rayLength;
	private bool once = false;
	private bool isTimetoLoad = false;
	public Texture loadingImage;
	public Texture Image0;
	public Texture Image1;
	public Texture Image2;
	/// <summary>
	/// Reused by every raycast; pcClick stores the name of the object hit in buttonName, and a1
	/// reads it later.
	/// </summary>
	RaycastHit hitobj = new RaycastHit();
	private string buttonName = string.Empty;
	public string androidURl;
	public string appStoreURL;
	public Vector4[] bars = new Vector4[5];
	void Start ()
	{
		if (PlayerPrefs.GetInt ("isFull") == -1)
			foreach (GameObject obj in texts)
			{
				// Renaming to "locked" sends clicks on this tile to the store-URL case instead of
				// a level case.
				obj.renderer.material.mainTexture = lockedImage;
				obj.name = "locked";
			}
		// Time.timeScale carries across scene loads, so this undoes the 0 that stopGame leaves at
		// the end of a match.
		Time.timeScale = 1;
		bars[1] =  new Vector4 (3.02f,10.33f,2.72f,6.857f);
		bars[0] =  new Vector4(0,10.33f,2.72f,6.857f);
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

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			pcClick();
		}
		
	}

	void a1()
	{
		if (!once)
		{
			// The sixth character of the name is the level digit, stored zero-based: "level4"
			// gives 3. Only single-digit names parse correctly.
			PlayerPrefs.SetInt("NewselectedLevelID",int.Parse(""+buttonName[5])-1);
			Debug.Log("name is "+buttonName[5]);
			Application.LoadLevel("database");
			// The flag stops a second queued call from reloading the scene.
			once = true;
		}
	}

	void OnGUI ()
	{
		// Reset every GUI pass as well as in Start.
		Time.timeScale = 1;
		if (isTimetoLoad)
			GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),loadingImage);
		if (GUI.Button (new Rect((Screen.width/bars[1].x),(Screen.height - (Screen.height/bars[1].y)),(Screen.width/bars[1].z),(Screen.height/bars[1].w) ), Image2,GUIStyle.none))
		{
						
		}
						if (GUI.Button (new Rect(0,(Screen.height - (Screen.height/bars[0].y)),(Screen.width/bars[0].z),(Screen.height/bars[0].w) ), Image0,GUIStyle.none))
						{
							Application.LoadLevel("MainMenu");
						}
						if (GUI.Button (new Rect((Screen.width/bars[2].x),(Screen.height - (Screen.height/bars[2].y)),(Screen.width/bars[2].z),(Screen.height/bars[2].w) ), Image1,GUIStyle.none))
						{
								Application.Quit();
						}

	}

	void pcClick()
	{
		Vector3 rayPos = new Vector3 (Input.mousePosition.x , Input.mousePosition.y , 0);
		Ray ray = cam.ScreenPointToRay(rayPos);
		Debug.DrawLine(ray.origin, ray.direction * 10);
		// rayLength bounds the hit distance, so tiles farther away than that do not react.
		if (Physics.Raycast(ray.origin, ray.direction,out hitobj,rayLength))
		{
			buttonName = hitobj.collider.gameObject.name;
			Debug.Log ("ray is hitted on "+ buttonName);
			switch (buttonName)
			{
			case "level1" :
				audio.Play();
				
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level2" :
				audio.Play();
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level3" :
				audio.Play();
				
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level4" :
				audio.Play();
				
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level5" :
				audio.Play();
					
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level6" :

				audio.Play();
					
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level7" :
				audio.Play();
					
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level8" :
				audio.Play();
				
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "level9" :
				audio.Play();
				
				Invoke ("a1",0.5f);
				isTimetoLoad = true;
				break;
			case "back" :
				Application.LoadLevel("MainMenu");
				break;
			case "exit" :
				Application.Quit();
				break;
			case "locked" :
				Application.OpenURL (androidURl);
				break;
			}
		}
	}

	/// <summary>
	/// A touch-based handler that writes different keys from pcClick: selectedLevel gets the name
	/// and selectedLevelID gets a one-based number.
	/// </summary>
	void mobileTouchZ ()
	{
		
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				Vector3 rayPos = new Vector3 (touch.position.x , touch.position.y , 0);
				Ray ray = cam.ScreenPointToRay(rayPos);
				Debug.DrawLine(ray.origin, ray.direction * 10);
				if (Physics.Raycast(ray.origin, ray.direction,out hitobj,rayLength))
				{
					buttonName = hitobj.collider.gameObject.name;
					Debug.Log ("ray is hitted on "+ buttonName);
					switch (buttonName)
					{
					case "level1" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						// Application.LoadLevel returns before the scene changes, so the SetInt
						// that follows still runs.
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",1);
						break;
					case "level2" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",2);
						break;
					case "level3" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",3);
						break;
					case "level4" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",4);
						break;
					case "level5" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",5);
						break;
					case "level6" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",6);
						break;
					case "level7" :
						
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						PlayerPrefs.SetInt("selectedLevelID",7);
						break;
					case "level8" :
						PlayerPrefs.SetInt("selectedLevelID",8);
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						break;
					case "level9" :
						PlayerPrefs.SetInt("selectedLevelID",9);
						PlayerPrefs.SetString("selectedLevel",buttonName);
						Application.LoadLevel("database");
						break;
					}
				}
			}
		}
	}

	
}
