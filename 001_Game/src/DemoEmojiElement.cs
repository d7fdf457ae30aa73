/*
 * Builds an inline emoji graphic for the text engine. The constructor reads the emoji index from
 * Content and looks up its width and height in EmojiDefine. GetFragmentGameObject then creates a
 * top-left-anchored GameObject of that size and gives it an EmojiPlayer with the index's sprite
 * names, or returns null when the width does not fit.
 */
using System.Text.RegularExpressions;
using System;
using Game.TextEngine;
using UnityEngine;
public class DemoEmojiElement : GraphicElement
{
    /// <summary>
    /// The lookbehind keeps "[e" out of the match and takes the one or two digits after it, so
    /// "[e7]" gives "7" and "[e123]" gives "12".
    /// </summary>
    private static Regex EMOJI_INDEX_EXTRACT_PATTERN = new Regex("(?<=\\[e)\\d{1,2}");
    private int _emojiIndex;
    private int _width;
    private int _height;

    public DemoEmojiElement(string content, TextGenerationSettings textGenerationSettings, int index)
        : base(content, textGenerationSettings, index)
    {
        // The index has to be read first, because both size lookups are keyed by it.
        _emojiIndex = GetEmojiIndex();
        _width = EmojiDefine.GetEmojiWidth(_emojiIndex);
        _height = EmojiDefine.GetEmojiHeight(_emojiIndex);
    }

    public override GameObject GetFragmentGameObject(float availableWidth)
    {
        if (HasEnoughSpace(availableWidth))
        {
            GameObject go = new GameObject(GetFragmentName());

            GameObjectHelper.AddTopLeftRectTransform(go, Vector2.zero, GetFragmentSize());

            EmojiPlayer player = go.AddComponent<EmojiPlayer>();
            player.spriteNames = EmojiDefine.GetEmojiSpriteNameList(_emojiIndex);
            return go;
        }
        else
            return null;
    }

    private int GetEmojiIndex()
    {
        // If Content has no match, Value is empty and Convert.ToInt32 throws a FormatException, so
        // the constructor fails.
        return Convert.ToInt32(EMOJI_INDEX_EXTRACT_PATTERN.Match(Content).Value);
    }

    protected override Vector2 GetFragmentSize()
    {
        return new Vector2(_width, _height);
    }
}
