// Stand-in for UnityEngine.AndroidJavaObject / AndroidJavaClass: the device side. Every call is
// logged through Debug.Log and answered by Reply, as a phone whose SDK is there but lets no one
// in. Messages go back as the device sends them (UnitySendMessage): on the next frame,
// OnAndroidCallback(json) on the object named by setAndroidCallbackUnityObjectName.
//   setAndroidCallbackUnityObjectName  the SDK starts; ACT_INIT_SUCC follows
//   getHasInitSDKSucc                  true once ACT_INIT_SUCC is delivered
//   initSupportFuncCallBackUnity       ACT_CHECK_SUPPORT: logout and switchUser supported
//   login / pay                        ACT_LOGIN_FAILED / ACT_PAY_FAILED
//   voice calls                        ACT_VOICE_FAILED; convertVoice gives no bytes
//   the others                         logged only
using System;
using System.Collections;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private const string CALLBACK = "OnAndroidCallback";

        private static string s_callbackObject;
        private static bool s_sdkInitDone;

        private readonly string m_className;

        /// <summary>
        /// The arguments are ignored and no Java object is constructed in this stub, unlike Unity,
        /// which creates an instance of the named Java class with them.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Reply("Call", methodName, typeof(void), args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)Reply("Call", methodName, typeof(T), args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)Reply("GetStatic", fieldName, typeof(T), new object[0]);
        }

        // The one place that answers the device calls.
        private object Reply(string kind, string member, Type type, object[] args)
        {
            Debug.Log("AndroidJavaObject(" + m_className + ")." + kind + " " + member + "(" + string.Join(", ", args ?? new object[0]) + ")");
            switch (member)
            {
                case "currentActivity":
                    return new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
                case "setAndroidCallbackUnityObjectName":
                    s_callbackObject = (string)args[0];
                    s_sdkInitDone = false;
                    Send("ACT_INIT_SUCC", "");
                    break;
                case "getHasInitSDKSucc":
                    return s_sdkInitDone;
                case "initSupportFuncCallBackUnity":
                    char sep = (char)1;
                    Send("ACT_CHECK_SUPPORT", string.Join(sep.ToString(), "logout", "true", "switchUser", "true",
                        "showUserCenter", "false", "showFloatBar", "false", "hideFloatBar", "false"));
                    break;
                case "login":
                    Send("ACT_LOGIN_FAILED", "login refused");
                    break;
                case "pay":
                    Send("ACT_PAY_FAILED", "pay refused");
                    break;
                case "startSpeech":
                case "playVoice":
                case "stopSpeech":
                case "uploadVoice":
                case "downloadVoice":
                    Send("ACT_VOICE_FAILED", member + ": voice service not available");
                    break;
                case "convertVoice":
                    return new byte[0];
            }
            // Members not answered above give an empty string, the type's default value or null in
            // this stub, whereas Unity returns what the Java method or static field actually
            // gives.
            if (type == typeof(string))
            {
                return "";
            }
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        // {"Action":action,"msg":msg} to the callback object on the next frame.
        private static void Send(string action, string msg)
        {
            string json = "{\"Action\":" + Quote(action) + ",\"msg\":" + Quote(msg) + "}";
            GameObject target = s_callbackObject == null ? null : GameObject.Find(s_callbackObject);
            MonoBehaviour owner = target == null ? null : target.GetComponent<MonoBehaviour>();
            if (owner == null)
            {
                Debug.LogWarning("SendMessage: object " + s_callbackObject + " not found, dropped " + json);
                return;
            }
            owner.StartCoroutine(Deliver(target, action, json));
        }

        private static IEnumerator Deliver(GameObject target, string action, string json)
        {
            yield return null;
            if (action == "ACT_INIT_SUCC")
            {
                s_sdkInitDone = true;
            }
            foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
            {
                EngineLoop.Send(b, CALLBACK, new object[] { json });
            }
        }

        private static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.Append('"').ToString();
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
