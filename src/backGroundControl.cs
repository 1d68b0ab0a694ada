/*
 * Keeps background music looping across scene loads. Every second it re-reads the saved sound
 * settings to set the volume. It removes itself once a level index above 6 loads.
 */
using UnityEngine;

public class backGroundControl : MonoBehaviour {

	GameObject c;
	int length = 1;
	public static int count=0;
	void checkSettings()
	{
		// A missing key reads as 0, so the first call seeds the defaults: effects and music on,
		// not muted.
		if(PlayerPrefs.GetInt("playedOnce")<1)
		{
			PlayerPrefs.SetInt("isEffects",1);
		PlayerPrefs.SetInt("isBg",1);
		PlayerPrefs.SetInt("isMute",0);
		}
		PlayerPrefs.SetInt("playedOnce",PlayerPrefs.GetInt("playedOnce")+1);
		// Music is silent if it is switched off or if everything is muted.
		if(PlayerPrefs.GetInt("isBg") == 0 || PlayerPrefs.GetInt("isMute") == 1)
			audio.volume = 0;
		else audio.volume = 1;
	}
	
			void Start () {
				InvokeRepeating("checkSettings",0f,1f);
				DontDestroyOnLoad(gameObject);
		}
	
		// Update is called once per frame
		void Update () {
				if(!audio.isPlaying)
					audio.Play();
			if(Application.loadedLevel > 6)
				Destroy(this.gameObject);
		}
}
