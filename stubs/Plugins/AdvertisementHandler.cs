// A stand-in for the ad banner plug-in (AdvertisementHandler): the calls Stump It makes, each printing what it was asked to do.
using UnityEngine;

public class AdvertisementHandler {
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { TOP, CENTER_HORIZONTAL }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	public static void Instantiate(string adUnitId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal, bool isTesting, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug levelOfDebug) {
		Debug.Log("ad banner set up: " + adUnitId + " " + size + " " + vertical + " " + horizontal);
	}

	public static void EnableAds() {
		Debug.Log("ads enabled");
	}

	public static void ShowAds() {
		Debug.Log("ad shown");
	}

	public static void HideAds() {
		Debug.Log("ad hidden");
	}
}
