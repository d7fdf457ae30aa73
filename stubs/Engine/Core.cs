// Stand-in for the engine's static services: Application, Screen, Time, Debug and the immediate
// GUI. The stand-in plays the Android player the game is built for.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        Android = 11,
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        // Frames per second the host loop aims at; <= 0 means the default of 60.
        public static int targetFrameRate { get; set; } = -1;

        // GAME_PERSISTENT_DATA_PATH, else "persistent" under the temp folder; created on first use.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "persistent");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    // Set by EngineLoop.Step.
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public struct LogMessage
    {
        public LogType type;
        public string text;

        public override string ToString()
        {
            return type + ": " + text;
        }
    }

    // Writes to the console and keeps every message in Messages (cleared by EngineLoop.Reset).
    public static class Debug
    {
        public static readonly List<LogMessage> Messages = new List<LogMessage>();

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.ToString());
        }

        private static void Write(LogType type, object message)
        {
            LogMessage m = new LogMessage { type = type, text = message == null ? "Null" : message.ToString() };
            lock (Messages)
            {
                Messages.Add(m);
                Console.WriteLine(type == LogType.Log ? m.text : m.ToString());
            }
        }
    }

    // Immediate-mode GUI: nothing is drawn, the text areas of the last OnGUI pass are kept; a
    // button is clicked by the host (Click).
    public static class GUI
    {
        public static string LastTextArea;
        public static readonly List<string> TextAreas = new List<string>();

        public static string TextArea(Rect position, string text)
        {
            LastTextArea = text;
            TextAreas.Add(text);
            return text;
        }

        private static readonly Dictionary<string, int> s_clicks = new Dictionary<string, int>();

        // Stand-in only: the host clicks the button with this label; Button answers true once,
        // in the next frame's OnGUI pass.
        public static void Click(string text)
        {
            s_clicks[text] = Time.frameCount + 1;
        }

        public static bool Button(Rect position, string text)
        {
            int frame;
            if (s_clicks.TryGetValue(text, out frame) && frame == Time.frameCount)
            {
                s_clicks.Remove(text);
                return true;
            }
            return false;
        }
    }
}
