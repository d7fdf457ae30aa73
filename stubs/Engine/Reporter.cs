// Stand-in for Reporter, the in-game log viewer: it keeps the log messages (Debug's) written
// since it woke and draws them, one text area each, when OnGUIDraw is called.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    private readonly List<LogMessage> logs = new List<LogMessage>();
    private int m_seen;

    void Awake()
    {
        m_seen = Debug.Messages.Count;
    }

    public void OnGUIDraw()
    {
        lock (Debug.Messages)
        {
            for (m_seen = System.Math.Min(m_seen, Debug.Messages.Count); m_seen < Debug.Messages.Count; m_seen++)
            {
                logs.Add(Debug.Messages[m_seen]);
            }
        }
        for (int i = 0; i < logs.Count; i++)
        {
            GUI.TextArea(new Rect(0, 40 + i * 20, Screen.width, 20), logs[i].ToString());
        }
    }
}
