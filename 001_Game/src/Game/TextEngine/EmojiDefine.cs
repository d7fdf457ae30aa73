using System.Collections.Generic;

namespace Game.TextEngine
{
    /// <summary>
    /// The emoji set: every emoji is EMOJI_SIZE square and plays FRAME_COUNT sprites, loaded from
    /// Resources as "Emoji/e{index}_{frame}".
    /// </summary>
    public static class EmojiDefine
    {
        public const int EMOJI_SIZE = 32;
        public const int FRAME_COUNT = 2;

        public static int GetEmojiWidth(int index)
        {
            return EMOJI_SIZE;
        }

        public static int GetEmojiHeight(int index)
        {
            return EMOJI_SIZE;
        }

        public static string[] GetEmojiSpriteNameList(int index)
        {
            List<string> names = new List<string>();
            for (int frame = 0; frame < FRAME_COUNT; frame++)
            {
                names.Add("Emoji/e" + index + "_" + frame);
            }
            return names.ToArray();
        }
    }
}
