using Game.TextEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the content of its object's Text through the text engine, with moving emoji and links:
/// Generate lays the content out as a DemoTextBlock of the Text's width, font and colour at the
/// Text's top-left corner, in place of the Text's own drawing.
/// </summary>
public class MotionText : MonoBehaviour
{
    [SerializeField]
    private HrefClickEvent m_OnHrefClick = new HrefClickEvent();

    private DemoTextBlock m_Block;

    /// <summary>
    /// Fired with the target of a link clicked in the generated text.
    /// </summary>
    public HrefClickEvent onHrefClick
    {
        get { return m_OnHrefClick; }
        set { m_OnHrefClick = value; }
    }

    /// <summary>
    /// Builds the text again from the Text's current content.
    /// </summary>
    public void Generate()
    {
        Text label = GetComponent<Text>();
        RectTransform rt = label.rectTransform;
        if (m_Block != null)
        {
            Destroy(m_Block.GameObject);
        }
        FontData fontData = new FontData { font = label.font, fontSize = label.fontSize, fontStyle = label.fontStyle };
        m_Block = new DemoTextBlock(rt.sizeDelta.x / Screen.height, fontData, label.color);
        m_Block.onClickLink = param => m_OnHrefClick.Invoke(param);
        m_Block.show(label.text);
        Rect r = rt.rect;
        m_Block.GameObject.transform.SetParent(transform, false);
        m_Block.GameObject.transform.localPosition = new Vector3(r.x, r.y + r.height, 0f);
        label.enabled = false;
    }
}
