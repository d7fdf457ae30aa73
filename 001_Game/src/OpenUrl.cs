/*
 * Passes a URL to the Android side through AndroidProxy's "openUrl" call.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {

	public static void Open(string url) {
		AndroidProxy.CallAndroidFunction ("openUrl", url);
	}
}
