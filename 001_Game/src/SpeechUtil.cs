/*
 * Wraps Android speech and voice functions behind static calls to AndroidProxy. Init registers one
 * callback with AndroidProxy. Each callback message is parsed as JSON, and its "Action" string is
 * passed with the raw message to callLuaDelegate.
 */
using LitJson;

public class SpeechUtil {
	
	public delegate void CallLuaDelegate(string act_type, string jsMsg);

    public static CallLuaDelegate callLuaDelegate = null;

    /// <summary>
    /// Guards against registering OnAndroidCallback more than once.
    /// </summary>
    private static bool has_init = false;

	public static void Init() {
		if (has_init) {
			return;
		}
		AndroidProxy.AddCallBack_CSharp (OnAndroidCallback);
		has_init = true;
	}

	public static void StartSpeech(string key, string filePath) {
		AndroidProxy.CallAndroidFunction ("startSpeech", key, filePath);
	}

	public static byte[] ConverVoice(string filePath) {
		// Unlike the other calls, this waits for the Android side and returns its bytes directly.
		return AndroidProxy.CallAndroidFunctionT<byte[]> ("convertVoice", filePath);
	}

	public static void PlayVoice(string filePath) {
		AndroidProxy.CallAndroidFunction ("playVoice", filePath);
	}

	public static void StopSpeech() {
		AndroidProxy.CallAndroidFunction ("stopSpeech");
	}

	public static void UploadVoice(string key, string roleId, string serverId, string voicePath) {
		AndroidProxy.CallAndroidFunction ("uploadVoice", key, roleId, serverId, voicePath);
	}

	public static void DownloadVoice(string serverId, string vcode, string savePath) {
		AndroidProxy.CallAndroidFunction ("downloadVoice", serverId, vcode, savePath);
	}

    private static void OnAndroidCallback(string jsmsg) {
        JsonData jsdata = JsonMapper.ToObject(jsmsg);
        string act_type = (string)jsdata["Action"];
        // Messages that arrive before a delegate is assigned are dropped.
        if (null != callLuaDelegate) {
            //分发消息
            callLuaDelegate(act_type, jsmsg);
        }
	}
}
