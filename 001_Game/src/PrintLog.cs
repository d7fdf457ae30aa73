using UnityEngine;

/// <summary>
/// On-screen error log shown in a fixed box at the top left.
/// </summary>
public class PrintLog : MonoBehaviour
{

    public static string _error = string.Empty;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void showText(string text)
    {
        // The text only grows; nothing ever trims _error.
        _error = _error + text + "\n";
    }

    public static void appendText(string text)
    {
        _error = _error + text + "\n";
    }

    void OnGUI()
    {
        GUI.TextArea(new Rect(0, 0, 400, 200), _error);
    }
}
