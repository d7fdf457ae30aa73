/*
 * Checks how text with inline tags becomes glyphs, icons, link boxes and laid-out blocks, using 10
 * by 10 glyphs so that each expected position is an index times 10. Each test builds its objects,
 * calls EngineLoop.Step to run frames, and then reads positions, sprites and clicks. Because the
 * glyph size is fixed, every expected number is worked out in the test from character counts. The
 * constructor and Dispose share one temporary Resources folder and the GAME_RESOURCES_DIR
 * variable. Dispose restores the variable's earlier value so that later tests see the same
 * environment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Game.TextEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // TextPic, the text engine (DemoTextBlock) and MotionText on the plain glyph layout of the engine
    // stand-in: every character a 10 x 10 quad (fontSize 10), then the rules they rest on. Icons
    // load from a Resources folder made for the test, emoji frames from the shipped one.
    public class RichTextTests : IDisposable
    {
        /// <summary>
        /// A folder with a unique name for each test instance, so that instances never share icon
        /// files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "richtext-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Environment.GetEnvironmentVariable("GAME_RESOURCES_DIR");

        public RichTextTests()
        {
            // Clears frame state left by earlier tests before any text is built.
            EngineLoop.Reset();
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "star.png", "moon.png" })
            {
                // Empty files are enough here, because the asserts only read the sprite names
                // "star" and "moon".
                File.WriteAllBytes(Path.Combine(dir, f), new byte[0]);
            }
            Environment.SetEnvironmentVariable("GAME_RESOURCES_DIR", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_RESOURCES_DIR", oldDir);
            Directory.Delete(dir, true);
        }

        static string Quad(string name, int size)
        {
            // The whole tag is laid out as glyphs, one per character, so its Length is the number
            // of glyph slots it takes.
            return "<quad name=" + name + " abname=icons size=" + size + " width=1 />";
        }

        // A text whose rectangle's top-left corner is its origin.
        static T NewText<T>(float width) where T : TextPic
        {
            GameObject go = new GameObject("text");
            T tp = go.AddComponent<T>();
            // With a pivot at the top-left, glyph x runs from 0 to the right and y runs from 0
            // downwards, so line one spans y 0 to -10.
            tp.rectTransform.pivot = new Vector2(0, 1);
            tp.rectTransform.sizeDelta = new Vector2(width, 100);
            tp.fontSize = 10;
            return tp;
        }

        static List<string> Clicks(TextPic tp, params Vector2[] points)
        {
            List<string> got = new List<string>();
            // The listener collects every href that a click hits; a point that hits no link adds
            // nothing.
            tp.onHrefClick.AddListener(got.Add);
            foreach (Vector2 p in points)
            {
                tp.OnPointerClick(new PointerEventData { position = p });
            }
            return got;
        }

        // Made by a script, as for DemoTextBlock.New.
        static FontData Font10()
        {
            // LuaBinder.Bind has to run before UnityEngine.UI.FontData is used in the chunk.
            return (FontData)LuaChunk.Run("LuaBinder.Bind('UnityEngine_UI_FontData') local f = UnityEngine.UI.FontData.New() f.fontSize = 10 return f")[0];
        }

        static RectTransform Child(GameObject go, string name)
        {
            return (RectTransform)go.transform.Find(name);
        }

        // Captures the vertex list TextPic filled.
        class MeshTextPic : TextPic
        {
            public List<UIVertex> mesh;

            protected override void OnFillVBO(List<UIVertex> vbo)
            {
                base.OnFillVBO(vbo);
                // Keeps a reference to the filled list, with four vertices per shown glyph, in
                // glyph order.
                mesh = vbo;
            }
        }

        [Fact]
        public void TextPic_ShowsIconsFiresLinksAndResizes()
        {
            TextPic tp = NewText<TextPic>(2000);
            int resets = 0;
            tp.onResetFinish.AddListener(() => resets++);
            string q1 = Quad("star", 16), q2 = Quad("moon", 20);
            tp.text = "ab" + q1 + "cd" + q2 + "e<a href=shop>buy</a>";
            // One Step lays out the text and places the icons.
            EngineLoop.Step();

            Image[] icons = tp.GetComponentsInChildren<Image>();
            // Icons are created in tag order, one Image child per quad.
            Assert.Equal(new[] { "star", "moon" }, icons.Select(i => i.sprite.name));
            Assert.Equal(new Vector2(16, 16), icons[0].rectTransform.sizeDelta);
            // Bottom-left corner on the bottom-left of the tag's last glyph.
            int last1 = 2 + q1.Length - 1, last2 = last1 + 2 + q2.Length;
            // Icon positions are centres: the 16 square's bottom-left is at (last1*10, -10), so
            // its centre is 8 further on each axis, giving (last1*10+8, -2); the 20 square gives
            // +10 and 0.
            Assert.Equal(new Vector2(last1 * 10 + 8, -2), icons[0].rectTransform.anchoredPosition);
            Assert.Equal(new Vector2(last2 * 10 + 10, 0), icons[1].rectTransform.anchoredPosition);

            // The link tags are not shown, so "buy" starts two glyphs after q2's last glyph, one
            // glyph past "e".
            int buy = last2 + 2;
            // The first point falls inside "y" (buy*10+20 to +30), the second is past the link,
            // and the third is on "a", so only one click reaches the listener.
            Assert.Equal(new[] { "shop" }, Clicks(tp, new Vector2(buy * 10 + 25, -5), new Vector2(buy * 10 + 35, -5), new Vector2(5, -5)));

            int length = buy + 3;
            Assert.Equal(length * 10, tp.realWidht);
            Assert.Equal(10, tp.realHeight);
            // The reset is deferred: onResetFinish only fires on the next Step.
            Assert.Equal(0, resets);
            EngineLoop.Step();
            Assert.Equal(1, resets);
            // The width stays 2000 and the height becomes realHeight; (1000, -5) is half of (2000,
            // 10), which keeps the top-left corner at the origin.
            Assert.Equal(new Vector2(2000, 10), tp.rectTransform.sizeDelta);
            Assert.Equal(new Vector2(1000, -5), tp.rectTransform.anchoredPosition);

            tp.text = "x" + Quad("moon", 20);
            // The icons read earlier are reused in order: the first now shows moon, and the one
            // left over is disabled rather than removed.
            Assert.Equal(new[] { true, false }, icons.Select(i => i.enabled));
            Assert.Equal("moon", icons[0].sprite.name);

            // A decimal size reads the same in any locale; a percent size is its number.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                tp.text = "<quad name=star abname=icons size=12.5 width=1 /><quad name=moon abname=icons size=50% width=1 />";
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            // 12.5 is read with a point even under de-DE, where a comma is the decimal sign, and
            // "50%" gives 50.
            Assert.Equal(new[] { new Vector2(12.5f, 12.5f), new Vector2(50, 50) }, icons.Select(i => i.rectTransform.sizeDelta));
        }

        // The icon's vertex index counts the shown text, so a link before the tag moves it by the
        // link's shown text only; a link after the tag counts the tag's glyphs.
        [Fact]
        public void TextPic_IconAndLinkIndexesCountTheShownText()
        {
            MeshTextPic tp = NewText<MeshTextPic>(2000);
            string q = Quad("star", 16);
            tp.text = "<a href=x>go</a>ab" + q + "c<a href=y>de</a>";
            EngineLoop.Step();

            // The shown text is "goab", then the tag, then "cde", so the tag's last glyph is at
            // index 4 + q.Length - 1.
            int last = "goab".Length + q.Length - 1;
            Assert.Equal(new Vector2(last * 10 + 8, -2), tp.GetComponentInChildren<Image>().rectTransform.anchoredPosition);
            // The tag's last glyph collapses onto its top-left corner.
            Assert.All(tp.mesh.GetRange(last * 4 + 1, 3), v => Assert.Equal(new Vector3(last * 10, 0), v.position));
            // This vertex is the first one of "c", the glyph after the tag, and it sits at that
            // glyph's top-left.
            Assert.Equal(new Vector3(last * 10 + 10, 0), tp.mesh[last * 4 + 4].position);
            int de = last + 2;
            // The first point is inside "d"; the second is inside "c", just before the link, and
            // does not fire.
            Assert.Equal(new[] { "y" }, Clicks(tp, new Vector2(de * 10 + 5, -5), new Vector2(de * 10 - 5, -5)));
            // The mesh holds the shown text only.
            Assert.Equal((de + 2) * 10, tp.realWidht);
        }

        [Fact]
        public void TextPic_LinkWrappingToANewLineGetsABoxPerLine()
        {
            TextPic tp = NewText<TextPic>(100);
            // The engine's centre pivot: once resized to the text, the rectangle's top-left is the origin.
            tp.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            tp.text = "abcdefg<a href=far>hijklm</a>" + Quad("star", 10);
            EngineLoop.Step();
            // The second Step applies the resize that the first one queued, and the text is laid
            // out again.
            EngineLoop.Step();

            // "hij" ends line one at x 70..100; "klm" starts line two at x 0..30.
            Assert.Equal(new[] { "far", "far" }, Clicks(tp,
                new Vector2(85, -5), new Vector2(15, -15), new Vector2(50, -15), new Vector2(50, -5)));
            Assert.Equal(100, tp.realWidht);
            // 13 letters plus the 47-character tag make 60 glyphs, which is six lines of 10.
            Assert.Equal(60, tp.realHeight);
            // The tag's last glyph ends line six, laid out again in the 60 high rectangle.
            Assert.Equal(new Vector2(45, -25), tp.GetComponentInChildren<Image>().rectTransform.anchoredPosition);
        }

        [Fact]
        public void DemoTextBlock_ShowsTextEmojiAndLinks()
        {
            // Clearing the variable makes emoji frames load from the shipped folder.
            Environment.SetEnvironmentVariable("GAME_RESOURCES_DIR", null);
            // The first argument times Screen.height gives the 360-wide block that the last size
            // assert checks.
            DemoTextBlock block = new DemoTextBlock(360f / Screen.height, Font10(), Color.white);
            List<string> links = new List<string>();
            block.onClickLink = links.Add;
            block.show("hi [e1] see <a href=shop>buy</a>![e42]");

            GameObject go = block.GameObject;
            Assert.Equal(new[] { "text0", "graphic0", "text1", "graphic1", "text2", "graphic2" },
                go.transform.Cast<Transform>().Select(t => t.name));
            // The link has no textN child: its "buy" Text is inside graphic1, which is why there
            // are four texts and only three text children.
            Assert.Equal(new[] { "hi ", " see ", "buy", "!" }, go.GetComponentsInChildren<Text>().Select(t => t.text));
            RectTransform emoji = Child(go, "graphic0");
            Assert.Equal(new Vector2(32, 32), emoji.sizeDelta);
            Assert.Equal(new Vector2(30, 0), emoji.anchoredPosition);
            // "hi " is 30 wide and the emoji is 32, so text1 starts at 62; " see " (50) and "buy"
            // (30) then put text2 at 142.
            Assert.Equal(new Vector2(62, 0), Child(go, "text1").anchoredPosition);
            Assert.Equal(new Vector2(142, 0), Child(go, "text2").anchoredPosition);
            // The block's height is 32, the emoji's height, which is the tallest fragment.
            Assert.Equal(new Vector2(360, 32), ((RectTransform)go.transform).sizeDelta);

            EmojiPlayer player = emoji.GetComponent<EmojiPlayer>();
            Assert.Equal(new[] { "Emoji/e1_0", "Emoji/e1_1" }, player.spriteNames);
            EngineLoop.Step();
            Assert.Equal("e1_0", emoji.GetComponent<Image>().sprite.name);
            for (int i = 0; i < 6; i++)
            {
                EngineLoop.Step();
            }
            // Seven Steps after show move each emoji from frame 0 to frame 1.
            Assert.Equal("e1_1", emoji.GetComponent<Image>().sprite.name);
            Assert.Equal("e42_1", Child(go, "graphic2").GetComponent<Image>().sprite.name);

            block.SetFontColor(Color.black);
            Assert.All(go.GetComponentsInChildren<Text>(), t => Assert.Equal(Color.black, t.color));
            Child(go, "graphic1").GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
            Assert.Equal(new[] { "shop" }, links);
        }

        // A text run breaks where the line ends; a graphic that does not fit opens the next line,
        // which is as high as its highest fragment.
        [Fact]
        public void TextBlock_WrapsRunsAndMovesAGraphicThatDoesNotFit()
        {
            DemoTextBlock block = new DemoTextBlock(90f / Screen.height, Font10(), Color.white);
            block.show("abcdefghijklmnop[e12]x");

            GameObject go = block.GameObject;
            // With 90 width, each line holds 9 glyphs: "jklmnop" ends at 70, and the 32-wide emoji
            // does not fit in the 20 that is left.
            Assert.Equal(new[] { "abcdefghi", "jklmnop", "x" }, go.GetComponentsInChildren<Text>().Select(t => t.text));
            Assert.Equal(new Vector2(0, -10), Child(go, "text1").anchoredPosition);
            Assert.Equal(new Vector2(0, -20), Child(go, "graphic0").anchoredPosition);
            Assert.Equal(new Vector2(32, -20), Child(go, "text2").anchoredPosition);
            // The height is 10 + 10 for the two text lines, plus 32 for the emoji line.
            Assert.Equal(new Vector2(90, 52), ((RectTransform)go.transform).sizeDelta);

            block.show("ab");
            // A second show removes the children made by the first.
            Assert.Equal(new[] { "text0" }, go.transform.Cast<Transform>().Select(t => t.name));
        }

        // The index takes the first two digits after "[e".
        [Fact]
        public void DemoEmojiElement_IndexIsTheFirstTwoDigits()
        {
            GameObject go = new DemoEmojiElement("[e123]", new TextGenerationSettings(), 0).GetFragmentGameObject(100);

            Assert.Equal(EmojiDefine.GetEmojiSpriteNameList(12), go.GetComponent<EmojiPlayer>().spriteNames);
        }

        [Fact]
        public void MotionText_GeneratesItsTextAndPassesLinkClicks()
        {
            GameObject go = new GameObject("motion");
            Text label = go.AddComponent<Text>();
            label.rectTransform.sizeDelta = new Vector2(360, 100);
            label.fontSize = 10;
            label.text = "go <a href=shop>buy</a> [e12]";
            MotionText motion = go.AddComponent<MotionText>();
            List<string> got = new List<string>();
            motion.onHrefClick.AddListener(got.Add);
            motion.Generate();

            Transform block = go.transform.GetChild(0);
            Assert.False(label.enabled);
            // (-180, 50) is the top-left corner of the 360 by 100 label, measured from its centre.
            Assert.Equal(new Vector3(-180, 50), block.localPosition);
            // The link is graphic0 and the emoji is graphic1, so only the plain runs appear as
            // top-level texts here.
            Assert.Equal(new[] { "go ", "buy", " " }, block.GetComponentsInChildren<Text>().Select(t => t.text));
            Assert.NotNull(block.Find("graphic1").GetComponent<EmojiPlayer>());
            block.Find("graphic0").GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
            Assert.Equal(new[] { "shop" }, got);
        }
    }
}
