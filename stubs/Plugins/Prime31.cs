// A stand-in for the Prime31 social plug-ins (FacebookAndroid, TwitterAndroid, Prime31.Utils):
// the calls Stump It makes, each printing what it was asked to do. The sign-in checks nothing.
using UnityEngine;

public class FacebookAndroid {
	public static void init(string appId) {
		Debug.Log("Facebook init " + appId);
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption) {
		Debug.Log("Facebook post: " + linkName + "|" + caption + "|" + link + "|" + linkToImage);
	}
}

public class TwitterAndroid {
	static bool loggedIn;

	public static void init(string consumerKey, string consumerSecret) {
		Debug.Log("Twitter init " + consumerKey);
	}

	public static bool isLoggedIn() {
		return loggedIn;
	}

	public static void logout() {
		loggedIn = false;
	}

	public static void showLoginDialog() {
		Debug.Log("Twitter login");
		loggedIn = true;
	}

	public static void postUpdate(string status) {
		Debug.Log("Twitter post: " + status);
	}
}

namespace Prime31 {
	public class Utils {
		public static void logObject(object obj) {
			Debug.Log("" + obj);
		}
	}
}
