using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Game.TextEngine
{
    /// <summary>
    /// A text laid out as fragments under one GameObject. show splits the content by the graphic
    /// pattern into text runs and graphic elements and fills lines of the block's width left to
    /// right from its top-left corner: a text run breaks where the line ends, a graphic that does
    /// not fit goes to the next line, and '\n' starts a new line. A line is as high as its highest
    /// fragment.
    /// </summary>
    public class TextBlock
    {
        private static readonly TextGenerator s_Generator = new TextGenerator();

        private readonly Regex _graphicPattern;
        private readonly float _digitDivisScreenHeight;
        private readonly FontData _fontData;
        private readonly GameObject _gameObject;
        private Color _fontColor;
        private string _content;

        // The place of the next fragment: x in the current line, y the line's top (down from the
        // block's top), and the line's height so far.
        private float _x;
        private float _y;
        private float _lineHeight;
        private int _textCount;

        /// <summary>
        /// digitDivisScreenHeight is the block's width divided by the screen height.
        /// </summary>
        public TextBlock(Regex graphicPattern, float digitDivisScreenHeight, FontData fontData, Color colorDefault)
        {
            _graphicPattern = graphicPattern;
            _digitDivisScreenHeight = digitDivisScreenHeight;
            _fontData = fontData;
            _fontColor = colorDefault;
            _gameObject = new GameObject("TextBlock");
            GameObjectHelper.AddTopLeftRectTransform(_gameObject, Vector2.zero, Vector2.zero);
        }

        /// <summary>
        /// The content last shown.
        /// </summary>
        public string Content
        {
            get { return _content; }
        }

        public Regex GraphicPattern
        {
            get { return _graphicPattern; }
        }

        /// <summary>
        /// The block's object; the fragments are its children.
        /// </summary>
        public GameObject GameObject
        {
            get { return _gameObject; }
        }

        /// <summary>
        /// Recolours the texts shown and those shown later.
        /// </summary>
        public void SetFontColor(Color color)
        {
            _fontColor = color;
            foreach (Text text in _gameObject.GetComponentsInChildren<Text>(true))
            {
                text.color = color;
            }
        }

        /// <summary>
        /// Replaces the fragments with those of content; the block's height follows the lines.
        /// </summary>
        public void show(string content)
        {
            _content = content;
            Transform root = _gameObject.transform;
            for (int i = root.childCount - 1; i >= 0; i--)
            {
                GameObject old = root.GetChild(i).gameObject;
                old.transform.SetParent(null);
                Object.Destroy(old);
            }
            _x = 0f;
            _y = 0f;
            _lineHeight = 0f;
            _textCount = 0;

            float width = _digitDivisScreenHeight * Screen.height;
            TextGenerationSettings settings = new TextGenerationSettings
            {
                font = _fontData.font,
                fontSize = _fontData.fontSize,
                fontStyle = _fontData.fontStyle,
                color = _fontColor,
            };
            int last = 0;
            int index = 0;
            foreach (Match match in _graphicPattern.Matches(content))
            {
                ShowText(content.Substring(last, match.Index - last), width, settings);
                ShowGraphic(CreateGraphicElement(match.Value, settings, index++), width);
                last = match.Index + match.Length;
            }
            ShowText(content.Substring(last), width, settings);
            ((RectTransform)root).sizeDelta = new Vector2(width, _y + _lineHeight);
        }

        /// <summary>
        /// The element for a graphic the pattern matched.
        /// </summary>
        protected virtual GraphicElement CreateGraphicElement(string content, TextGenerationSettings settings, int index)
        {
            return new GraphicElement(content, settings, index);
        }

        /// <summary>
        /// Adds a Text showing content with the settings' font and colour.
        /// </summary>
        internal static Text AddText(GameObject go, string content, TextGenerationSettings settings)
        {
            Text text = go.AddComponent<Text>();
            text.font = settings.font;
            text.fontSize = settings.fontSize;
            text.fontStyle = settings.fontStyle;
            text.color = settings.color;
            text.text = content;
            return text;
        }

        internal static Vector2 MeasureText(string content, TextGenerationSettings settings)
        {
            return new Vector2(s_Generator.GetPreferredWidth(content, settings), s_Generator.GetPreferredHeight(content, settings));
        }

        private void ShowText(string run, float width, TextGenerationSettings settings)
        {
            string[] lines = run.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    NewLine(settings.fontSize);
                }
                string rest = lines[i];
                while (rest.Length > 0)
                {
                    // As many characters as fit; at least one on an empty line.
                    int n = 0;
                    while (n < rest.Length && s_Generator.GetPreferredWidth(rest.Substring(0, n + 1), settings) <= width - _x)
                    {
                        n++;
                    }
                    if (n == 0 && _x > 0f)
                    {
                        NewLine(settings.fontSize);
                        continue;
                    }
                    n = System.Math.Max(n, 1);
                    string part = rest.Substring(0, n);
                    GameObject go = new GameObject("text" + _textCount++);
                    Vector2 size = MeasureText(part, settings);
                    GameObjectHelper.AddTopLeftRectTransform(go, Vector2.zero, size);
                    AddText(go, part, settings);
                    Place(go, size);
                    rest = rest.Substring(n);
                    if (rest.Length > 0)
                    {
                        NewLine(settings.fontSize);
                    }
                }
            }
        }

        private void ShowGraphic(GraphicElement element, float width)
        {
            GameObject go = element.GetFragmentGameObject(width - _x);
            if (go == null && _x > 0f)
            {
                NewLine(0f);
                go = element.GetFragmentGameObject(width);
            }
            if (go == null)
            {
                // Wider than a line: it has a line of its own.
                go = element.GetFragmentGameObject(float.MaxValue);
            }
            Place(go, ((RectTransform)go.transform).sizeDelta);
        }

        private void Place(GameObject go, Vector2 size)
        {
            go.transform.SetParent(_gameObject.transform, false);
            go.transform.localPosition = new Vector3(_x, -_y, 0f);
            _x += size.x;
            _lineHeight = System.Math.Max(_lineHeight, size.y);
        }

        // An empty line is minHeight high.
        private void NewLine(float minHeight)
        {
            _y += System.Math.Max(_lineHeight, minHeight);
            _x = 0f;
            _lineHeight = 0f;
        }
    }
}
