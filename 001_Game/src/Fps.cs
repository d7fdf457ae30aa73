using UnityEngine;
using UnityEngine.UI;

public class Fps : MonoBehaviour
{
    /// <summary>
    /// FPS is averaged over one-second windows.
    /// </summary>
    private float _updateInterval = 1.0f;
    private string m_strFps;

    private float _accum;
    private int _frames;
    int model_num;

    // Use this for initialization
    void Start()
    {
        _accum = 0.0F;
        m_strFps = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        _accum += Time.deltaTime;
        ++_frames;

        if (_accum >= _updateInterval)
        {
            // Example: 31 frames over 1.02s shows 30.39FPS.
            float fFps = _frames / _accum;

            m_strFps = string.Format("{0:F2}FPS ", fFps);

            // The overshoot belongs to the frames just counted, so the next window starts empty.
            _accum = 0f;
            _frames = 0;
        }
    }

    void OnGUI()
    {
            GUI.TextArea(new Rect(300,0,200,30),m_strFps);
            // model_num is never assigned here, so this field stays 0.
            GUI.TextArea(new Rect(300,35,200,30), model_num.ToString());
    }
    void ShowRT()
    {
        RawImage ri = GameObject.Find("RawImage_front").GetComponent<RawImage>();
        Camera rtCamera = GameObject.Find("RtCamera").GetComponent<Camera>();
        ri.texture = rtCamera.targetTexture;
    }
}
