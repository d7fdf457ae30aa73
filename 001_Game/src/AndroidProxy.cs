/*
 * Bridges Unity C# and the current Android activity. Outgoing calls pass a Java method name and
 * arguments to the activity, and the activity sends strings back to this component, which hands
 * each one to every registered C# handler. init must run before AddCallBack_CSharp or
 * OnAndroidCallback, because it creates the handler list. Off Android, CallAndroidFunction does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AndroidProxy : MonoBehaviour
{
	const string GAME_OBJECT_NAME = "StartUp";

	static AndroidProxy _instance;

	static CallAndroid _callAndroid;

	delegate void CallAndroid(string funname, params object[] args);
	private static char SeparatorChar = Convert.ToChar(1);
	public static void init()
	{
		androidCallBackList = new List<Action<string>>();
		InitJavaFunction();
		AddToGameObject();
	}

	static void InitJavaFunction()
	{
		if(Application.platform == RuntimePlatform.Android)
		{			
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			// Binds the void Call overload of the activity object, so later calls reuse this
			// activity instead of looking it up again.
			_callAndroid = jo.Call;
		}
	}

	static void AddToGameObject()
	{
		if (null != _instance) {
			return;
		}
		
		GameObject root = GameObject.Find (GAME_OBJECT_NAME);

		if (null == root) {
			Debugger.LogError("Could not found gameobject,where name is "+GAME_OBJECT_NAME);
			return;
		}
		// Reuses an existing component so the object never gets a second one; AddComponent
		// triggers Awake, which registers this object's name with Java.
		_instance = root.GetComponent<AndroidProxy>();

		if (null == _instance) {
			_instance = root.AddComponent<AndroidProxy>();
		}
	}

	void Awake()
	{
		
		Debugger.Log ("AndroidProxy awake");
		SetAndroidCallbackUnityObjectName (gameObject.name);
	}

	public static void CallAndroidFunction(string func_name, params object[] args)
	{	
		Debugger.Log("AndroidProxy CallAndroidFunction func_name:"+func_name+" args:"+args.ToString());

		if (null != _callAndroid) {
			_callAndroid(func_name, args);
		}


	}

	/// <summary>
	/// Looks up the activity on every call instead of using the cached delegate, and returns
	/// default(T) when none is found.
	/// </summary>
	public static T CallAndroidFunctionT<T>(string func_name, params object[] args)
	{
		Debugger.Log("AndroidProxy CallAndroidFunctionT func_name:"+func_name);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		if (null != jo) {
			return jo.Call<T>(func_name, args);
		}
		return default(T);

	}

	static List<Action<string>> androidCallBackList;


	public static void AddCallBack_CSharp(Action<string> csharp_func)
	{
		if (null == androidCallBackList) {
			Debugger.LogError ("Please init AndroidProxy first !");
			return;
		}
		androidCallBackList.Add (csharp_func);
	}

	void SetAndroidCallbackUnityObjectName(string gameObjectName)
	{
		CallAndroidFunction ("setAndroidCallbackUnityObjectName", gameObjectName);
	}
	public void OnAndroidCallback(string msg)
	{       
        Debugger.Log(">>>  Call Unity  >>>  " + msg);
		// Counting once means handlers added during dispatch first run on the next message.
		int count = androidCallBackList.Count;
		for (int i = 0; i < count; i++) {
			var item = androidCallBackList[i];
			if(null != item)
			item (msg);
		}
	}
}
