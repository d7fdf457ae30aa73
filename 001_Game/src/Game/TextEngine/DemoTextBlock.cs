/*
 * Builds graphic elements for emoji and link markup in a TextBlock's text. The combined
 * GRAPHIC_PATTERN is handed to the TextBlock base. CreateGraphicElement makes a LinkElement when
 * the content it is given holds a link, and a DemoEmojiElement otherwise. A LinkElement keeps the
 * link's target and shown text, sizes and labels its fragment by the shown text, and sends a click
 * to the block's onClickLink.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Game.TextEngine
{
    /// <summary>
    /// A TextBlock showing emoji ("[e12]", a DemoEmojiElement) and links ("&lt;a href=target&gt;shown
    /// text&lt;/a&gt;"); a click on a link calls onClickLink with its target.
    /// </summary>
    public class DemoTextBlock : TextBlock
    {
        public delegate void LinkClickEvtDelegate(string param);

        public static Regex EMOJI_PATTERN = new Regex("\\[e\\d+\\]");
        /// <summary>
        /// Group 1 is the target, group 2 the shown text.
        /// </summary>
        public static Regex LINK_PATTERN = new Regex("<a href=([^>\\s]+)>(.*?)</a>");
        /// <summary>
        /// Joining two Regex objects joins their pattern texts, so this matches either form: in "hi
        /// [e3] &lt;a href=x&gt;go&lt;/a&gt;" it finds "[e3]" and the whole link.
        /// </summary>
        public static Regex GRAPHIC_PATTERN = new Regex(EMOJI_PATTERN + "|" + LINK_PATTERN);

        public LinkClickEvtDelegate onClickLink;

        public DemoTextBlock(float digitDivisScreenHeight, FontData fontData, Color colorDefault)
            : base(GRAPHIC_PATTERN, digitDivisScreenHeight, fontData, colorDefault)
        {
        }

        protected override GraphicElement CreateGraphicElement(string content, TextGenerationSettings settings, int index)
        {
            // Match searches anywhere in content; an emoji such as "[e12]" holds no "<a href=", so
            // it falls through to DemoEmojiElement.
            Match link = LINK_PATTERN.Match(content);
            if (link.Success)
            {
                return new LinkElement(this, link, settings, index);
            }
            return new DemoEmojiElement(content, settings, index);
        }

        /// <summary>
        /// A link: its shown text, and a click calls the block's onClickLink with its target.
        /// </summary>
        private class LinkElement : GraphicElement
        {
            private readonly DemoTextBlock _block;
            private readonly string _param;
            private readonly string _text;

            public LinkElement(DemoTextBlock block, Match link, TextGenerationSettings settings, int index)
                : base(link.Value, settings, index)
            {
                _block = block;
                _param = link.Groups[1].Value;
                _text = link.Groups[2].Value;
            }

            public override GameObject GetFragmentGameObject(float availableWidth)
            {
                GameObject go = base.GetFragmentGameObject(availableWidth);
                if (go != null)
                {
                    go.GetComponent<Text>().text = _text;
                    EventTriggerListener.Get(go).onClick = OnClick;
                }
                return go;
            }

            /// <summary>
            /// The size comes from the shown text, not the markup: "&lt;a href=x&gt;go&lt;/a&gt;"
            /// takes the width of "go".
            /// </summary>
            protected override Vector2 GetFragmentSize()
            {
                return MeasureText(_text, _textGenerationSettings);
            }

            private void OnClick(GameObject go)
            {
                // The handler is read at click time, so one set after the fragment was built is
                // still called.
                if (_block.onClickLink != null)
                {
                    _block.onClickLink(_param);
                }
            }
        }
    }
}
