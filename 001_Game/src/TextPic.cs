/*
 * Extends the UI Text component so that markup in its text can carry inline pictures and clickable
 * links. Each time the vertices are marked dirty, link tags are stripped into a cached string,
 * which records the vertex range each link covers, and every quad tag gets a pooled child Image.
 * The mesh is then built from that cached string rather than the raw text. The vertex pass places
 * each Image at its quad tag's last character and collapses that character. It also collects
 * per-line boxes for each link and measures the text, after which a coroutine resizes the
 * RectTransform, and clicks are tested against the link boxes.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System;
using UnityEngine.UI.Extensions.EffectExtensions;
using UnityEngine.EventSystems;
using UnityEngine.Events;

// 文本-图片-超链接混排
[AddComponentMenu("UI/Extensions/Text/TextPic")]
public class TextPic : Text, IPointerClickHandler
{
    /// <summary>
    /// Text with link tags removed but quad tags kept; built in UpdateQuadImage and swapped in only
    /// while the mesh is populated.
    /// </summary>
    private string m_oldOutPutText = null; //原始字符串

    /// <summary>
    /// 文本 实际宽高
    /// </summary>
    public float realWidht = 0f;
    public float realHeight = 0f;

	// 超链接信息列表
	private class HrefInfo
	{
		public int startIndex;
		public int endIndex;
		public string name;
		public readonly List<Rect> boxes = new List<Rect>();
	}

    static Predicate<Image> it;

	/// <summary>
	/// Entry i of m_ImagesVertexIndex belongs to entry i of this pool, so the two lists are read in
	/// step.
	/// </summary>
	readonly List<Image> m_ImagesPool = new List<Image>();
	readonly List<int> m_ImagesVertexIndex = new List<int>();


	static readonly StringBuilder s_TextBuilder = new StringBuilder();
	/// <summary>
	/// Group 1 is the link name passed to onHrefClick, group 2 the visible text; the lazy match
	/// ends each link at the first closing tag after it.
	/// </summary>
	static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);
	/// <summary>
	/// Groups hold a sprite name, a second name, a size and a width; only the first name and the
	/// size are read, with any trailing percent sign dropped before parsing.
	/// </summary>
	static readonly Regex s_Regex = new Regex(@"<quad name=(.+?) abname=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />", RegexOptions.Singleline);
	readonly List<HrefInfo> m_HrefInfos = new List<HrefInfo>();

	[SerializeField] 
	private HrefClickEvent m_OnHrefClick = new HrefClickEvent();

    /// <summary>
    /// 文本框超链接对象
    /// </summary>
	public HrefClickEvent onHrefClick
	{
		get { return m_OnHrefClick; }
		set { m_OnHrefClick = value; }
	}

	private UnityEvent m_OnResetFinish = new UnityEvent();

    /// <summary>
    /// 自动设定文本完成回调
    /// </summary>
	public UnityEvent onResetFinish
	{
		get { return m_OnResetFinish; }
		set { m_OnResetFinish = value; }
	}


    public override void SetVerticesDirty()
	{
		base.SetVerticesDirty();
		// Rebuilds the cached output text, link list and images on every dirty mark, so they are
		// current before the next mesh build.
		UpdateQuadImage();
	}

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        var orignText = m_Text;
        // The base class builds from m_Text, so it points at the cached output for the call and is
        // restored after, leaving the public text untouched.
        m_Text = m_oldOutPutText;
        base.OnPopulateMesh(vh);
        m_Text = orignText;
    }

    protected override void OnFillVBO(List<UIVertex> vbo)
    {
        OnFillVBO_Image(vbo);
        OnFillVBO_Href(vbo);
        CalculateRect(vbo);
    }

    protected void OnFillVBO_Image(List<UIVertex> vbo)
    {
        var count = vbo.Count;
        for (int i = 0, count_ = m_ImagesVertexIndex.Count; i < count_; i++)
        {
            var pos = m_ImagesVertexIndex[i];
            var rt = m_ImagesPool[i].rectTransform;
            var size = rt.sizeDelta;
            // Indices assume four vertices per character of the output text; an index past the
            // mesh end leaves that image where it was.
            if (pos < count)
            {
                var v = vbo[pos];
                // Offsets by half the image size from the chosen vertex so the image centre sits
                // there.
                rt.anchoredPosition = new Vector2(v.position.x + size.x / 2, v.position.y + size.y / 2);
                // 替换为表情的矩形
                for (int m = pos - 3, n = pos; n > m; n--)
                {
                    vbo[n] = vbo[m];
                }
            }
        }
    }

    protected void OnFillVBO_Href(List<UIVertex> vbo)
	{
		var count = vbo.Count;
		foreach (var hrefInfo in m_HrefInfos)
		{
			hrefInfo.boxes.Clear();
			if (hrefInfo.startIndex >= count)
			{
				continue;
			}

			// 将超链接里面的文本顶点索引坐标加入到包围框
			var pos = vbo[hrefInfo.startIndex].position;
			var bounds = new Bounds(pos, Vector3.zero);
			// A vertex left of the current box's minimum x means the text wrapped, so the box so
			// far is stored and a new one starts at that vertex; the last box is added after the
			// loop.
			for (int i = hrefInfo.startIndex, m = hrefInfo.endIndex; i <= m; i++)
			{
				if (i >= count)
				{
					break;
				}

				var v = vbo[i];
				var position = v.position;
				if (position.x < bounds.min.x) // 换行重新添加包围框
				{
					hrefInfo.boxes.Add(new Rect(bounds.min, bounds.size));
					bounds = new Bounds(position, Vector3.zero);
				}
				else
				{
					bounds.Encapsulate(position); // 扩展包围框
				}
			}
			hrefInfo.boxes.Add(new Rect(bounds.min, bounds.size));
		}
	}



	protected void CalculateRect(List<UIVertex> vbo)
	{
		var count = vbo.Count;

		if(count <= 0)
			return;

		int Count = 0;

		//单行宽度与高度
		float OneX = vbo[0].position.x;
		float OneY = vbo[0].position.y;

		//一定要设置min,max,不然最终判断会失效
		float MaxX = -1000.0f;
		float MinY = 1000.0f;
		
		//处理当行的宽度和高度
		for (int i = 2; i < count; i = i + 4)
		{
		    //处理宽度
		    var Now = vbo[i];
		    if (Now.position.x > MaxX)
		    {
		    	MaxX = Now.position.x;
		    }
			
			//处理高度
			if (Now.position.y < MinY)
			{
				MinY = Now.position.y;
			}
			
		    //判断是否换行
		    Now = vbo[i - 2];
		    if (Now.position.x == OneX)
		    {
		    	Count ++;
		    }
		}

		//将高度与宽度设置
        realWidht = (MaxX - OneX);
        realHeight = (OneY - MinY);
		
		//重新设置RectTransform
        StartCoroutine(resetRect());

	}

    IEnumerator resetRect()
    {
        // After a fixed update only the height changes; the position moves half the width right
        // and half the height down before onResetFinish fires.
        yield return new WaitForFixedUpdate();
        float width = rectTransform.sizeDelta.x;

        //修改大小属性
        rectTransform.sizeDelta = new Vector2(width, realHeight);

        rectTransform.anchoredPosition = new Vector2(0.5f * width, -0.5f * realHeight);
        m_OnResetFinish.Invoke();
    }

    protected void UpdateQuadImage()
	{
        m_ImagesVertexIndex.Clear();

        m_oldOutPutText = GetOutputText();

        foreach (Match match in s_Regex.Matches(m_oldOutPutText))
        {
            var picName = match.Groups[1].Value;
            var abName = match.Groups[2].Value;
            var size = float.Parse(match.Groups[3].Value.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture);

            // A tag starting at character 5 with length 60 ends at character 64, giving 64*4+3 =
            // 259, the fourth vertex of that character.
            var index = (match.Index + match.Length - 1) * 4 + 3;
            m_ImagesVertexIndex.Add(index);

            //找到空缺进行替换
            m_ImagesPool.RemoveAll(image => image == null);
            if (m_ImagesPool.Count == 0)
            {
                GetComponentsInChildren<Image>(m_ImagesPool);
            }
            
            // Creates an Image only when this quad has no pool slot, parented under this transform
            // with neutral local position, rotation and scale.
            if (m_ImagesVertexIndex.Count > m_ImagesPool.Count)
            {
                var go = new GameObject(picName);

                go.AddComponent<Image>();
                go.layer = gameObject.layer;
                var rt = go.transform as RectTransform;
                if (rt)
                {
                    rt.SetParent(rectTransform);
                    rt.localPosition = Vector3.zero;
                    rt.localRotation = Quaternion.identity;
                    rt.localScale = Vector3.one;
                }
                
                m_ImagesPool.Add(go.GetComponent<Image>());
            }

            var image = m_ImagesPool[m_ImagesVertexIndex.Count - 1];

            // Loads from Resources only when the sprite's name differs, so an unchanged picture is
            // not reloaded.
            if (image.sprite == null || image.sprite.name != picName)
            {
                image.sprite = Resources.Load<Sprite>(picName);
            }

            image.rectTransform.sizeDelta = new Vector2(size, size);
            image.enabled = true;
        }
        // Images beyond the number of quad tags are hidden, not destroyed, so later text can reuse
        // them.
        for (int i = m_ImagesVertexIndex.Count; i < m_ImagesPool.Count; i++)
        {
            if (m_ImagesPool[i])
                m_ImagesPool[i].enabled = false;
        }
    }

	protected string GetOutputText()
	{
		// The builder is static and shared by all instances, so it is emptied first.
		s_TextBuilder.Length = 0;
		m_HrefInfos.Clear();
		var indexText = 0;
		foreach (Match match in s_HrefRegex.Matches(text))
		{
			// Only text between links and each link's inner text are appended, so builder
			// positions equal output-text positions.
			s_TextBuilder.Append(text.Substring(indexText, match.Index - indexText));
			var group = match.Groups[1];
			// Start is the first vertex of the link's first character, end the last vertex of its
			// last; e.g. 3 inner characters after 10 output characters give 40 to 51.
			var hrefInfo = new HrefInfo
			{
				startIndex = s_TextBuilder.Length * 4, // 超文本 在没有表情列表匹配时HrefInfo正确 
				endIndex = (s_TextBuilder.Length + match.Groups[2].Length - 1) * 4 + 3, // 超文本 在没有表情列表匹配时HrefInfo正确
				name = group.Value
			};
			m_HrefInfos.Add(hrefInfo);
			s_TextBuilder.Append(match.Groups[2].Value);

			indexText = match.Index + match.Length;
		}
		s_TextBuilder.Append(text.Substring(indexText, text.Length - indexText));
        return s_TextBuilder.ToString();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Vector2 lp;
		// Converts the click into this rect's local space, the space the link boxes were built in
		// from vertex positions.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(
                rectTransform,
		 		eventData.position,
		 		eventData.pressEventCamera,
			 	out lp
		 	);

		foreach (var hrefInfo in m_HrefInfos)
		{
			var boxes = hrefInfo.boxes;
			for (var i = 0; i < boxes.Count; ++i)
			{
				// The first box hit wins: its link name is sent and the search stops.
				if (boxes[i].Contains(lp))
				{
					m_OnHrefClick.Invoke(hrefInfo.name);
					return;
				}
			}
		}
	}
}
