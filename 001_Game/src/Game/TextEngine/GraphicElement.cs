using UnityEngine;

namespace Game.TextEngine
{
    /// <summary>
    /// A part of a TextBlock's content that its graphic pattern matched, laid out as one fragment
    /// that never breaks across lines. This base element shows the matched text itself.
    /// </summary>
    public class GraphicElement
    {
        protected readonly TextGenerationSettings _textGenerationSettings;
        private readonly string _content;
        private readonly int _index;

        public GraphicElement(string content, TextGenerationSettings textGenerationSettings, int index)
        {
            _content = content;
            _textGenerationSettings = textGenerationSettings;
            _index = index;
        }

        /// <summary>
        /// The matched text.
        /// </summary>
        public string Content
        {
            get { return _content; }
        }

        public bool HasEnoughSpace(float availableWidth)
        {
            return GetFragmentSize().x <= availableWidth;
        }

        /// <summary>
        /// "graphic" and the element's place among the block's graphics, from 0.
        /// </summary>
        public string GetFragmentName()
        {
            return "graphic" + _index;
        }

        /// <summary>
        /// The fragment's object, top-left pivoted and of the fragment's size; null when it does not
        /// fit in availableWidth.
        /// </summary>
        public virtual GameObject GetFragmentGameObject(float availableWidth)
        {
            if (!HasEnoughSpace(availableWidth))
            {
                return null;
            }
            GameObject go = new GameObject(GetFragmentName());
            GameObjectHelper.AddTopLeftRectTransform(go, Vector2.zero, GetFragmentSize());
            TextBlock.AddText(go, _content, _textGenerationSettings);
            return go;
        }

        protected virtual Vector2 GetFragmentSize()
        {
            return TextBlock.MeasureText(_content, _textGenerationSettings);
        }
    }
}
