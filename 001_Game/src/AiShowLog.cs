/*
 * Start copies the inspector flag into a static field shared by every instance, so the last one to
 * start wins.
 */
using UnityEngine;

public class AiShowLog : MonoBehaviour {

    public bool 打开AILOG调试;
    bool openAiLog { get { return 打开AILOG调试; } }

    static bool openShowLog = false;
	// Use this for initialization
	void Start () {
        if (openShowLog != openAiLog)
            openShowLog = openAiLog;
	}
	
    public static void Log(string log, params object[] args)
    {
    }
}
