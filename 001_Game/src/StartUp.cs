/*
 * Bootstrap component that survives scene loads, keeps the screen awake, caps the frame rate at 30
 * and hands itself to ManagerFactory as the root before calling Setup. It then loads the Lua
 * module Main.Main and caches its OnApplicationPause function. Unity's update messages go to the
 * factory, OnDestroy clears it, and pause changes reach the cached Lua function.
 */
using UnityEngine;
using LuaInterface;
using System.IO;

public class StartUp : MonoBehaviour
{
    private const string MAIN_VER_NAME = "mainVer";
    private const string FILE_VER_NAME = "fileVer";
    private const string MAIN_VER_FILE_NAME = "mainVer.txt";
    private const string FILE_VER_FILE_NAME = "fileVer.txt";
    private const string PKG_ID_FILE_NAME = "pkg.id";

    private const int APPSTATE_NORMAL_INSTALL = 0;
    private const int APPSTATE_COVER_INSTALL = 1;
    private const int APPSTATE_NORMAL_RUN = 2;

    private const string BuglyAppIDForiOS = "YOUR_BUGLY_APP_ID";

    private const string BuglyAppIDForAndroid = "YOUR_BUGLY_APP_ID";
    private ManagerFactory mManagerFactory = null;
    private byte[] remoteMainVerContent;
    private byte[] remoteFileVerContent;

    LuaTable inst = null;
    private LuaFunction focusOutLf = null;
       
	// Use this for initialization
	void Awake()
    {

        DontDestroyOnLoad(this.gameObject);
        // 不休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;

        mManagerFactory = ManagerFactory.Instance;
		
        // The root must be set before Setup, which adds its loader components to this object.
        mManagerFactory.RootGameObject = this.gameObject;
        mManagerFactory.Setup ();
        StartUpLua ();
	}

    public void Update()
    {
        mManagerFactory.Update();
    }

    public void LateUpdate()
    {
        mManagerFactory.LateUpdate();
    }

    public void FixedUpdate()
    {
        mManagerFactory.FixedUpdate();
    }

    void OnDestroy()
    {
        mManagerFactory.Clear();
    }
    private void OnApplicationPause(bool isPause)
    {
        GetAndCallFunc(isPause);
    }
    private void StartUpLua()
    {
        // Bugly crash reporting starts only on device builds; both Unity editors skip it.
        if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
        {
            // Init bugly for report
            BuglyAgent.InitWithAppId(StartUp.BuglyAppIDForiOS);
            BuglyAgent.EnableExceptionHandler();
            BuglyAgent.ConfigDebugMode(false);
        }      

        try
        {
            // If loading fails or the module does not return a table, the exception is logged and
            // focusOutLf stays null, so pause events are then ignored.
            inst = LuaManager.Lua.Require("Main.Main") as LuaTable;
            focusOutLf = inst.RawGetFunc("OnApplicationPause");
        }
        catch (System.Exception e)
        {
            Debugger.LogError(string.Format("{0}:{1}", "StartUp.StartUp", e.ToString()));
        }
    }
    private void GetAndCallFunc(bool args)
    {
        try
        {
            if (focusOutLf != null)
            {
                focusOutLf.Call(args);
            }
        }
        catch (System.Exception e)
        {
            // Errors from the Lua handler go to PrintLog's on-screen text rather than propagating
            // into Unity's pause callback.
            PrintLog.appendText(e.ToString());
        }
    }

    private static void CopyDir(string res_path, string dest_path)
    {
        // A path containing .svn is skipped with its whole subtree; otherwise the destination is
        // deleted first so stale files do not survive.
        if (res_path.Contains(".svn"))
            return;
        string[] names = Directory.GetFiles(res_path);
        string[] dirs = Directory.GetDirectories(res_path);

        if (Directory.Exists(dest_path))
            Directory.Delete(dest_path, true);
        Directory.CreateDirectory(dest_path);

        foreach (string fullpath in names)
        {
            if (fullpath.EndsWith(".meta"))
                continue;

            // Replace swaps every occurrence of res_path, so with source a/b and destination c,
            // a/b/x.txt is copied to c/x.txt.
            string dest_file = fullpath.Replace(res_path, dest_path);

            File.Copy(fullpath, dest_file);

        }

        foreach (string fullpath in dirs)
        {
            string dest_file = fullpath.Replace(res_path, dest_path);
            CopyDir(fullpath, dest_file);
        }
    }
}
