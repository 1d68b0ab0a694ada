/*
 * Mutes this sound at start if effects are off or muted.
 */
using UnityEngine;

public class effectsOFF : MonoBehaviour {
	
		void Start () {
		if(PlayerPrefs.GetInt("isEffects")==0 || PlayerPrefs.GetInt("isMute") == 1)
			audio.volume = 0;
			else audio.volume = 1;
	
		}
}
