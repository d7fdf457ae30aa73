/*
 * Animates this renderer's texture either as a sprite-sheet grid, stepping cells left to right
 * then top to bottom, or, with a single cell, by sliding the offset sideways. Awake fixes the
 * mode, cell scale and frame interval, OnEnable resets playback and hides the renderer during the
 * optional delay, and Update advances the timer and writes the offset to the material. ONCE stops
 * on the last cell or at offset 1.
 */
using UnityEngine;

/// <summary>
/// 纹理动画组件
/// 支持从左到右，再从上到下，完成特效序列图播放
/// </summary>
public class IzUVAnimation : MonoBehaviour
{
    public enum PLAY_MODE
    {
        ONCE,
        LOOP,
    }
    /// <summary>
    /// 序列图X维度单元数
    /// </summary>
    public int _XUnitNum = 1;
    /// <summary>
    /// 序列图Y维度单元数
    /// </summary>
    public int _YUnitNum = 1;
    /// <summary>
    /// 纹理帧频
    /// </summary>
    public float _FramePerSecond = 10.0f;
    public float _OffsetPerSecond = 1.0f;
    public string _TexturePropertyName = "_MainTex";
    public PLAY_MODE _PlayMode = PLAY_MODE.ONCE;
    public float _Delay = 0;

    private bool m_bGridSwitch = false;
    private Vector2 m_vec2UVScale;
    private Vector2 m_vec2UVOffset;
    private bool m_bFinish = false;
    private int m_iFrameCount;
    private float m_fFrameIntervalTime;
    private float m_fDelayTick;
    private float m_fFrameTick;
    private float m_fOffsetMoveStep;

    private Renderer m_kRender = null;

    // Use this for initialization
    void Awake()
    {
        m_kRender = this.gameObject.GetComponent<Renderer>();
        m_iFrameCount = _XUnitNum * _YUnitNum;
        if (_XUnitNum > 1 || _YUnitNum > 1)
        {
            m_bGridSwitch = true;
            m_vec2UVScale.x = 1f / _XUnitNum;
            m_vec2UVScale.y = 1f / _YUnitNum;
            if (_FramePerSecond > 0)
            {
                m_fFrameIntervalTime = 1f / _FramePerSecond;
            }
            else
            {
                // A zero or negative rate is replaced by 10 frames per second, which also avoids
                // dividing by zero.
                _FramePerSecond = 10;
                m_fFrameIntervalTime = 1f / _FramePerSecond;
            }
            m_kRender.material.SetTextureScale(_TexturePropertyName, m_vec2UVScale);
        }
        else
        {
            m_bGridSwitch = false;
        }
    }

    void OnEnable()
    {
        m_vec2UVOffset = Vector2.zero;
        m_bFinish = false;
        m_fDelayTick = 0;
        if( _Delay>0 )
        {
            // A tick of -1 keeps Update from drawing any frame until the delay ends and resets it
            // to 0.
            m_fFrameTick = -1;
            m_kRender.enabled = false;
        }
        else
        {
            m_fFrameTick = 0;
            m_kRender.enabled = true;
        }
        m_fOffsetMoveStep = -1;
        // Scroll mode starts one full texture width to the left, matching m_fOffsetMoveStep's
        // starting value of -1.
        m_kRender.material.SetTextureOffset( _TexturePropertyName,new Vector2(-1,0) );
    }

    // Update is called once per frame
    void Update()
    {
        if (m_bFinish)
        {
            return;
        }
        if( _Delay>0 && m_fDelayTick>=0 )
        {
            m_fDelayTick += Time.deltaTime;
            if (m_fDelayTick >= _Delay)
            {
                m_fFrameTick = 0;
                // Setting the delay tick to -1 skips this block on later frames until OnEnable
                // resets it.
                m_fDelayTick = -1;
                m_kRender.enabled = true;
            }
            else
            {
                return;
            }
        }
        if (m_fFrameTick >= 0)
        {
            if (m_bGridSwitch)
            {
                // Example: at 10 fps with a 4x2 grid, a tick of 0.53 s gives frame 5.
                int frame = (int)(m_fFrameTick / m_fFrameIntervalTime);

                if (frame >= m_iFrameCount)
                {
                    if (_PlayMode == PLAY_MODE.ONCE)
                    {
                        m_bFinish = true;
                        frame = m_iFrameCount - 1;
                    }
                }

                if (!m_bFinish)
                {
                    frame = frame % m_iFrameCount;
                }

                int xFrame = frame % _XUnitNum;
                // Frame 5 in a 4-wide grid is column 1, row 1; the y offset flips rows because UV
                // y grows upward, so row 0 sits at the top.
                int yFrame = frame / _XUnitNum;

                m_vec2UVOffset.x = m_vec2UVScale.x * xFrame;
                m_vec2UVOffset.y = m_vec2UVScale.y * ((_YUnitNum - yFrame) - 1);
            }
            else
            {
                // The step rises from -1 at _OffsetPerSecond units per second; ONCE clamps it at 1
                // and stops.
                m_fOffsetMoveStep += _OffsetPerSecond*Time.deltaTime;
                if( _PlayMode == PLAY_MODE.ONCE )
                {
                    if (m_fOffsetMoveStep >= 1)
                    {
                        m_bFinish = true;
                        m_fOffsetMoveStep = 1;
                    }
                }
                m_vec2UVOffset.x = m_fOffsetMoveStep;
                m_vec2UVOffset.y = 0;
            }

            m_kRender.material.SetTextureOffset(_TexturePropertyName, m_vec2UVOffset);

            // The tick advances after drawing, so the first drawn frame is always frame 0.
            m_fFrameTick += Time.deltaTime;
        }
    }
}
