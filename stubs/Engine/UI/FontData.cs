// Stand-in for UnityEngine.UI.FontData: the font settings a Text is drawn with.
namespace UnityEngine.UI
{
    public class FontData
    {
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
    }
}
