/*
 * Buffers log lines in memory while logging is open and appends them to outputLog.txt under
 * persistentDataPath when Update runs; Init deletes the previous file once.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class OutputDebugger
{
    private static bool isLogOpen = false;
    private static List<string> linesList = new List<string>();
    private static string outputPath;
    private static bool isInit = false;
    public static void Init()
    {
        if (isInit) return;
        outputPath = Application.persistentDataPath + "/outputLog.txt";
        if (File.Exists(outputPath))
        {
            File.Delete(outputPath);
        }
        isInit = true;
    }

    public static void Update()
    {
        if (linesList.Count > 0 && isLogOpen == true)
        {
            // Iterating a copy lets lines be removed from the list inside the loop; the file is
            // reopened for each line.
            string[] lines = linesList.ToArray();
            foreach (var iter in lines)
            {
                using (StreamWriter sw = new StreamWriter(outputPath, true, Encoding.UTF8))
                {
                    sw.WriteLine(iter);
                }
                linesList.Remove(iter);
            }
        }
    }

    public static void SetOpen(bool isOpen)
    {
        isLogOpen = isOpen;
    }

    public static void Log(string logString)
    {
        if (!isInit) Init();
        // Lines logged while closed are dropped, not kept for later.
        if (isLogOpen == true)
        {
            linesList.Add(logString);
        }
    }
}
