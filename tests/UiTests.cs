/*
 * Drives the Game.UI widgets, tween helpers and UI utilities through simulated pointer events,
 * frame steps and Lua chunks, then checks their states, layout numbers and listener calls. Every
 * test starts with EngineLoop.Reset and builds its objects with Node, naming children as each
 * widget looks them up ("bg", "checkmark", "mask", "content", "handle" and so on). Frames advances
 * the shared EngineLoop so tweens and snaps can finish. The Lua tests first register wrap classes
 * on the shared LuaManager state, then pass a widget into a chunk as its vararg. Debug.Messages is
 * read to see refused listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.UI;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // The UI widgets of Game.UI, the tween helpers and the UI utilities, on objects built as the
    // widgets expect (named children, state children named after their states).
    public class UiTests
    {
        /// <summary>
        /// Names of the StateImage children built for buttons and toggles; the tests expect the
        /// widgets to switch among exactly these, with "disable" shown whenever a widget is not
        /// interactable or not enabled.
        /// </summary>
        static readonly string[] States = { "normal", "over", "down", "disable" };

        /// <summary>
        /// Only the button is set, because the widgets' pointer handlers are called directly;
        /// positions matter only in Drag.
        /// </summary>
        static PointerEventData Left()
        {
            return new PointerEventData { button = PointerEventData.InputButton.Left };
        }

        // A UI node: RectTransform first, then the components in order.
        static GameObject Node(string name, GameObject parent, float w = 100, float h = 100, params Type[] comps)
        {
            GameObject go = new GameObject(name);
            RectTransform rt = go.AddComponent<RectTransform>();
            // Size is set before parenting, and SetParent with false below keeps this local size
            // and scale rather than adjusting them to hold the world placement.
            rt.sizeDelta = new Vector2(w, h);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            // Components are added after the parent is set and in the order given, so a widget
            // added here already sits under its parent.
            foreach (Type t in comps)
            {
                go.AddComponent(t);
            }
            return go;
        }

        // A StateImage child with one Image child per state.
        static StateImage StateChild(string name, GameObject parent, params string[] states)
        {
            // Each state child is a 100x100 Image named after its state, and all of them exist
            // before the StateImage is added; stateList lists them in the same order.
            GameObject go = Node(name, parent);
            foreach (string s in states)
            {
                Node(s, go, 100, 100, typeof(Image));
            }
            StateImage si = go.AddComponent<StateImage>();
            si.stateList = states;
            return si;
        }

        static GameObject Child(GameObject go, string name)
        {
            // Transform.Find takes a direct child name or a slash path; a missing child gives
            // null, and reading gameObject from it throws, failing the test at the lookup.
            return go.transform.Find(name).gameObject;
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                // Each step is one frame of the test engine loop; the tweens and page snaps in
                // these tests advance only through these calls.
                EngineLoop.Step();
            }
        }

        static T Button<T>(out StateImage bg) where T : Component
        {
            // The bg StateImage with all four states and the KButtonStateBunch exist before T is
            // added, the order every button test builds in.
            GameObject go = Node("btn", null);
            bg = StateChild("bg", go, States);
            go.AddComponent<KButtonStateBunch>();
            return go.AddComponent<T>();
        }

        [Fact]
        public void KButton_StatesPressScaleAndKeyedClickListeners()
        {
            EngineLoop.Reset();
            StateImage bg;
            KButton button = Button<KButton>(out bg);
            // After one step the button has put bg into "normal", showing only that child;
            // ChangeStateButton, built the same way, has no state at this point.
            EngineLoop.Step();
            Assert.Equal("normal", bg.State);
            Assert.True(Child(bg.gameObject, "normal").activeSelf);
            Assert.False(Child(bg.gameObject, "over").activeSelf);

            button.OnPointerEnter(Left());
            Assert.Equal("over", bg.State);
            button.OnPointerDown(Left());
            Assert.Equal("down", bg.State);
            // Twenty frames let the press tween reach its 0.9 scale; after release, five frames
            // bring it back to one.
            Frames(20);
            Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), button.transform.localScale);
            button.OnPointerUp(Left());
            Frames(5);
            Assert.Equal(Vector3.one, button.transform.localScale);
            Assert.Equal("normal", bg.State);
            // Enter then exit returns to "normal", unlike ChangeStateButton, which keeps "over".
            button.OnPointerEnter(Left());
            button.OnPointerExit(Left());
            Assert.Equal("normal", bg.State);

            List<object> calls = new List<object>();
            object a = "a", b = "b";
            // Listeners are keyed by their second argument: the second add under key a is refused
            // with the warning checked below, so one click calls a's first listener and then b's,
            // giving [a, b] and never "second".
            button.AddButtonClickListener(o => calls.Add(o), a);
            button.AddButtonClickListener(o => calls.Add("second"), a);
            button.AddButtonClickListener(o => calls.Add(o), b);
            Assert.Contains(Debug.Messages, m => m.type == LogType.Warning && m.text == "object has addListener already");
            button.OnPointerClick(Left());
            Assert.Equal(new object[] { a, b }, calls);
            // Removal goes by key only, hence the null delegate; the next click calls just b's
            // listener, making the list [a, b, b].
            button.RemoveButtonClickListener(null, a);
            button.OnPointerClick(Left());
            Assert.Equal(new object[] { a, b, b }, calls);

            // With interactable off, bg shows "disable" and enter, down and click all do nothing,
            // so the count stays at 3; turning it back on returns to "normal".
            button.interactable = false;
            Assert.Equal("disable", bg.State);
            button.OnPointerEnter(Left());
            button.OnPointerDown(Left());
            button.OnPointerClick(Left());
            Assert.Equal("disable", bg.State);
            Assert.Equal(3, calls.Count);
            button.interactable = true;
            Assert.Equal("normal", bg.State);

            // A script keys its listener by a table: a second one is refused, removal finds it.
            Game_UI_KButtonWrap.Register(LuaManager.Lua.lua.L);
            // Trace: the first add counts 1 because p is the panel table; the duplicate add is
            // refused; after removal by the same table the second click adds nothing; the
            // nil-keyed add and removal also leave no listener. Any listener left behind would add
            // 1 (panel key) or 100 (nil key), so r[0] is exactly 1 only if every step holds. Lua
            // numbers come back as double, hence 1.0.
            object[] r = LuaChunk.Run(@"local btn, panel, n = ..., {}, 0
                local function f(p) n = n + (p == panel and 1 or 100) end
                btn:AddButtonClickListener(f, panel)
                btn:AddButtonClickListener(f, panel)
                btn:OnClickButton()
                btn:RemoveButtonClickListener(f, panel)
                btn:OnClickButton()
                btn:AddButtonClickListener(f, nil)
                btn:RemoveButtonClickListener(f, nil)
                btn:OnClickButton()
                return n", button);
            Assert.Equal(1.0, r[0]);

            // A one-shot listener removes itself during the click; the next still runs.
            List<string> order = new List<string>();
            // The first listener removes its own key while the click is running; the click still
            // reaches "after", and the second click calls only "after".
            button.AddButtonClickListener(o => { order.Add("once"); button.RemoveButtonClickListener(null, "once"); }, "once");
            button.AddButtonClickListener(o => order.Add("after"), "after");
            button.OnClickButton();
            button.OnClickButton();
            Assert.Equal(new[] { "once", "after", "after" }, order);
        }

        [Fact]
        public void ChangeStateButton_KeepsOverAfterExit()
        {
            EngineLoop.Reset();
            StateImage bg;
            // Same build as the KButton test, with ChangeStateButton as T.
            ChangeStateButton button = Button<ChangeStateButton>(out bg);
            EngineLoop.Step();
            // Unlike KButton, the first step sets no state.
            Assert.Null(bg.State);
            button.OnPointerEnter(Left());
            button.OnPointerExit(Left());
            Assert.Equal("over", bg.State);
            button.OnPointerDown(Left());
            Frames(20);
            Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), button.transform.localScale);
            // Release gives "normal" and scale one at once, with no frames stepped in between,
            // where KButton needed five.
            button.OnPointerUp(Left());
            Assert.Equal("normal", bg.State);
            Assert.Equal(Vector3.one, button.transform.localScale);

            // Same one-shot check as for KButton: removing a key during a click does not skip the
            // listener after it.
            List<string> order = new List<string>();
            button.AddButtonClickListener(o => { order.Add("once"); button.RemoveButtonClickListener(null, "once"); }, "once");
            button.AddButtonClickListener(o => order.Add("after"), "after");
            button.OnClickButton();
            button.OnClickButton();
            Assert.Equal(new[] { "once", "after", "after" }, order);
        }

        // A group object holding n toggles, each with a checkmark and a state child; toggle `on`
        // starts on. The group is woken with its toggles as a loaded scene would be.
        static KToggleGroup Group(int n, int on, out KToggle[] toggles)
        {
            GameObject go = Node("group", null);
            // Inactive while the toggles are added and given their isOn and group, so none of them
            // wakes until SetActive(true) activates the whole hierarchy together.
            go.SetActive(false);
            KToggleGroup group = go.AddComponent<KToggleGroup>();
            toggles = new KToggle[n];
            for (int i = 0; i < n; i++)
            {
                GameObject t = Node("toggle" + i, go);
                Node("checkmark", t);
                StateChild("bg", t, States);
                toggles[i] = t.AddComponent<KToggle>();
                // Exactly one toggle starts on, or none when on lies outside 0 to n - 1.
                toggles[i].isOn = i == on;
                toggles[i].group = group;
            }
            go.SetActive(true);
            // One step after activation, after which the tests expect SelectIndex to equal on.
            EngineLoop.Step();
            return group;
        }

        [Fact]
        public void KToggleGroup_ClickSelectsAndCodeSelectsSilently()
        {
            EngineLoop.Reset();
            KToggle[] t;
            KToggleGroup group = Group(3, 0, out t);
            // SelectIndex comes from the toggle that started on, and each toggle shows its
            // checkmark only while on.
            Assert.Equal(0, group.SelectIndex);
            Assert.True(t[0].GetChild("checkmark").activeSelf);
            Assert.False(t[1].GetChild("checkmark").activeSelf);
            List<string> events = new List<string>();
            // Keyed select and unselect listeners receive their key and the index; the UnityEvent
            // receives only the index.
            group.AddSelectChangeListener((o, i) => events.Add(o + " select " + i), "A");
            group.AddUnSelectChangeListener((o, i) => events.Add(o + " unselect " + i), "B");
            group.onSelectedIndexChanged.AddListener(i => events.Add("event " + i));

            // A click on toggle 1 fires, in this order, unselect for the old index 0, select for
            // 1, then the UnityEvent, as the expected list records.
            t[1].OnPointerClick(Left());
            Assert.Equal(1, group.SelectIndex);
            Assert.Equal(new[] { false, true, false }, t.Select(x => x.isOn));
            Assert.Equal(new[] { "B unselect 0", "A select 1", "event 1" }, events);
            Assert.True(t[1].GetChild("checkmark").activeSelf);
            Assert.False(t[0].GetChild("checkmark").activeSelf);

            events.Clear();
            // Setting SelectIndex from code moves isOn but fires no select listener for 2; the
            // assert lets only unselect entries through.
            group.SelectIndex = 2;
            Assert.Equal(2, group.SelectIndex);
            Assert.Equal(new[] { false, false, true }, t.Select(x => x.isOn));
            Assert.DoesNotContain(events, e => e.Contains("select 2") && !e.Contains("unselect"));

            // Set to "normal" first, so the change to "disable" can only come from disabling the
            // toggle component.
            t[0].GetChildComponent<StateImage>("bg").State = "normal";
            t[0].enabled = false;
            Assert.Equal("disable", t[0].GetChildComponent<StateImage>("bg").State);
        }

        [Fact]
        public void KToggleGroup_ListIndexKeysAndReset()
        {
            EngineLoop.Reset();
            KToggle[] t;
            // Two toggles with the second on, so SelectIndex starts at 1.
            KToggleGroup group = Group(2, 1, out t);
            Assert.Equal(1, group.SelectIndex);

            // Register appends, unregister shifts and recounts.
            GameObject extra = Node("extra", null);
            Node("checkmark", extra);
            KToggle x = extra.AddComponent<KToggle>();
            group.RegisterToggle(x);
            Assert.Same(x, group[2]);
            Assert.Same(group, x.group);
            // Removing t[0] shifts the rest down: t[1] becomes index 0, so the selection that read
            // 1 now reads 0, and t[0] loses its group.
            group.UnregisterToggle(t[0]);
            Assert.Equal(new[] { t[1], x }, group.GetToggleList());
            Assert.Equal(0, group.SelectIndex);
            Assert.Null(t[0].group);

            // Keys: a second listener for a key is refused, removal goes by key.
            List<int> got = new List<int>();
            // Same key twice: the second add is refused with the message checked below, so only i
            // is recorded, never 100 + i.
            group.AddSelectChangeListener((o, i) => got.Add(i), "k");
            group.AddSelectChangeListener((o, i) => got.Add(100 + i), "k");
            Assert.Contains(Debug.Messages, m => m.text == "object has addSelectChangeListener already");
            // x now sits at index 1, so turning it on records 1.
            x.isOn = true;
            Assert.Equal(new[] { 1 }, got);
            group.RemoveSelectChangeListener(null, "k");
            // With KToggleGroup bound for Lua, the chunk adds and removes f under a table key,
            // then under nil for both the select and unselect lists.
            Game_UI_KToggleGroupWrap.Register(LuaManager.Lua.lua.L);
            LuaChunk.Run(@"local group, panel = ..., {}
                local function f() lua_selected = true end
                group:AddSelectChangeListener(f, panel)
                group:RemoveSelectChangeListener(f, panel)
                group:AddSelectChangeListener(f, nil)
                group:RemoveSelectChangeListener(f, nil)
                group:AddUnSelectChangeListener(f, nil)
                group:RemoveUnSelectChangeListener(f, nil)", group);
            // With "k" removed and every Lua add undone, turning t[1] on records nothing new and
            // the global lua_selected stays nil.
            t[1].isOn = true;
            Assert.Equal(new[] { 1 }, got);
            Assert.Null(LuaChunk.Run("return lua_selected")[0]);

            // Refused indexes.
            group.SelectIndex = -1;
            // A negative index is refused: the selection stays at 0, where t[1] was just turned
            // on.
            Assert.Equal(0, group.SelectIndex);

            // Reset and all off leave no selection; unselect listeners then get -1.
            group.allowSwitchOff = true;
            group.ResetToUnSelect();
            Assert.Equal(-1, group.SelectIndex);
            Assert.Empty(group.ActiveToggles());
            group.SelectIndex = 1;
            List<int> unselected = new List<int>();
            // The listener removes itself on its first call, so SetAllTogglesOff, which also turns
            // x off, leaves a single -1 in the list.
            group.AddUnSelectChangeListener((o, i) => { unselected.Add(i); group.RemoveUnSelectChangeListener(null, "u"); }, "u");
            group.SetAllTogglesOff();
            Assert.Equal(-1, group.SelectIndex);
            Assert.False(x.isOn);
            Assert.Equal(new[] { -1 }, unselected);
        }

        static KList List(float itemW, float itemH)
        {
            // The list starts 0x0 and takes its size from the layout; its "item" child, itemW by
            // itemH, is the template the items are cloned from.
            GameObject go = Node("list", null, 0, 0);
            Node("item", go, itemW, itemH);
            return go.AddComponent<KList>();
        }

        [Fact]
        public void KList_ItemsFromTemplateClickAndRemove()
        {
            EngineLoop.Reset();
            KList list = List(40, 20);
            // Under a canvas scaled by its scale factor.
            GameObject canvas = Node("canvas", null);
            // The canvas halves the list's world scale, yet the cloned items must keep localScale
            // one, as checked after AddItemAt.
            canvas.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            list.transform.SetParent(canvas.transform, false);
            // The asserts read padding as top 7, right 2, bottom 1, left 5 and gap as 3 across, 4
            // down: item 2 starts row two at x = 5, y = -(7 + 20 + 4) = -31; two columns give
            // width 5 + (40 + 3) + 40 + 2 = 90 and two rows give height 7 + (20 + 4) + 20 + 1 =
            // 52.
            list.SetPadding(7, 2, 1, 5);
            list.SetGap(3, 4);
            // Column mode places items left to right, two per row, before starting the next row.
            list.SetDirection(KList.KListDirection.Column, 2);
            // The template is hidden, and each datum gets a clone named item_ plus its index,
            // holding that datum as Data.
            list.SetDataList<KList.KListItem>(new List<object> { "a", "b", "c" });
            Assert.False(list.GetChild("item").activeSelf);
            Assert.Equal(new[] { "item_0", "item_1", "item_2" }, list.ItemList.Select(i => i.name));
            Assert.Equal(new object[] { "a", "b", "c" }, list.ItemList.Select(i => i.Data));
            RectTransform last = list.ItemList[2].GetComponent<RectTransform>();
            Assert.Equal(new Vector2(5, -31), last.anchoredPosition);
            Assert.Equal(new Vector2(5 + 43 + 40 + 2, 7 + 24 + 20 + 1), list.GetComponent<RectTransform>().sizeDelta);

            // Inserting at 0 renames by position, so "c" moves to item_3.
            KList.KListItem first = list.AddItemAt<KList.KListItem>("z", 0);
            Assert.Equal(0, first.Index);
            Assert.Equal("item_3", list[3].name);
            Assert.Equal("c", list[3].Data);
            Assert.All(list.ItemList, i => Assert.Equal(Vector3.one, i.transform.localScale));

            List<int> selected = new List<int>();
            list.onSelectedIndexChanged.AddListener(selected.Add);
            // A second click on the already selected item fires no change, so only 2 is recorded.
            list[2].OnPointerClick(Left());
            list[2].OnPointerClick(Left());
            Assert.Equal(new[] { 2 }, selected);
            Assert.True(list[2].IsSelected);

            GameObject gone = list[0].gameObject;
            // RemoveItem destroys the object (a destroyed Unity object compares equal to null) and
            // clears the returned item's Data; the rest move up and are renamed, so list[0] is "a"
            // again, named item_0, at the top-left corner (5, -7) given by the padding.
            KList.KListItemBase removed = list.RemoveItem(0);
            Assert.True(gone == null);
            Assert.Null(removed.Data);
            Assert.Equal(new object[] { "a", "b", "c" }, list.ItemList.Select(i => i.Data));
            Assert.Equal(new Vector2(5, -7), list[0].GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal("item_0", list[0].name);
        }

        [Fact]
        public void KList_LayoutInBothDirectionsAndPageCount()
        {
            EngineLoop.Reset();
            KList rows = List(40, 20);
            rows.SetGap(10, 5);
            rows.SetDirection(KList.KListDirection.Row, 2);
            // Five items of 40x20 with gap 10 across and 5 down.
            for (int i = 0; i < 5; i++)
            {
                rows.AddItem<KList.KListItem>(i);
            }
            // Row mode fills down first: item 3 is column 1, row 1.
            Assert.Equal(new Vector2(50, -25), rows[3].GetComponent<RectTransform>().anchoredPosition);
            // Item 4 opens column 2 at x = 2 × (40 + 10) = 100, y = 0; three columns make the
            // content 3 × 40 + 2 × 10 = 140 wide.
            Assert.Equal(new Vector2(100, 0), rows[4].GetComponent<RectTransform>().anchoredPosition);
            // Width 140: three pages of 50, and exactly two of 70.
            Assert.Equal(3, rows.CalculateTotalPage(new Vector2(50, 1)));
            Assert.Equal(2, rows.CalculateTotalPage(new Vector2(70, 1)));

            KList columns = List(40, 20);
            columns.SetGap(10, 5);
            // Three per row: item 2 lands at x = 2 × 50 = 100 on row one, item 3 starts row two at
            // y = -25.
            columns.SetDirection(KList.KListDirection.Column, 3);
            for (int i = 0; i < 4; i++)
            {
                columns.AddItem<KList.KListItem>(i);
            }
            Assert.Equal(new Vector2(100, 0), columns[2].GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(new Vector2(0, -25), columns[3].GetComponent<RectTransform>().anchoredPosition);
            // Height 45 over a view 20 high.
            Assert.Equal(3, columns.CalculateTotalPage(new Vector2(1, 20)));
        }

        // Three pages of a 1000x500 view with its pivot top-left, page arrows and a page display.
        static KScrollPage ScrollPage(out GameObject arrow, out GameObject pager)
        {
            GameObject go = Node("page", null);
            GameObject mask = Node("mask", go, 1000, 500);
            // With mask and content pivoted top-left, page k sits at content x = -1000 × k, the
            // positions the tests check.
            mask.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
            Node("content", go, 3000, 500).GetComponent<RectTransform>().pivot = new Vector2(0, 1);
            arrow = Node("arrow", go);
            // "left" and "right" are the arrows; the pager's "item" with its "selected" child is
            // the template for one dot per page.
            Node("left", arrow);
            Node("right", arrow);
            arrow.AddComponent<ScrollPageArrow>();
            pager = Node("pager", go);
            GameObject dot = Node("item", pager, 10, 10);
            Node("selected", dot);
            pager.AddComponent<ScrollPageDisplay>();
            KScrollPage page = go.AddComponent<KScrollPage>();
            // TotalPage is set before the first step, after which the pager shows the clones
            // item_0 to item_2.
            page.TotalPage = 3;
            EngineLoop.Step();
            return page;
        }

        static void Drag(KScrollPage page, float dx, PointerEventData.InputButton button = PointerEventData.InputButton.Left)
        {
            // Begins at x 2000 and moves by dx; only the x change matters, and the button is
            // passed through so a right-button drag can be tried.
            page.OnBeginDrag(new PointerEventData { button = button, position = new Vector2(2000, 0) });
            page.OnDrag(new PointerEventData { button = button, position = new Vector2(2000 + dx, 0) });
            page.OnEndDrag(new PointerEventData { button = button, position = new Vector2(2000 + dx, 0) });
        }

        static float ContentX(KScrollPage page)
        {
            return page.GetChildComponent<RectTransform>("content").anchoredPosition.x;
        }

        [Fact]
        public void KScrollPage_DragPagesWithSnapAndChangePage()
        {
            EngineLoop.Reset();
            GameObject arrow, pager;
            KScrollPage page = ScrollPage(out arrow, out pager);
            // Three active clones, one per page.
            Assert.Equal(new[] { "item_0", "item_1", "item_2" }, pager.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
            List<int> changes = new List<int>();
            page.onCurrentPageChanged.AddListener(changes.Add);

            // Dragging 1200 left moves the content past page 1 at once; the snap then settles it
            // at exactly -1000 over the frames and raises a single change to page 1.
            Drag(page, -1200);
            Assert.True(ContentX(page) < -1000);
            Frames(120);
            Assert.Equal(-1000, ContentX(page), 0);
            Assert.Equal(1, page.CurrentPage);
            Assert.Equal(new[] { 1 }, changes);
            // On a middle page both arrows show, and only the current page's dot shows "selected".
            Assert.True(Child(arrow, "left").activeSelf);
            Assert.True(Child(arrow, "right").activeSelf);
            Assert.True(Child(Child(pager, "item_1"), "selected").activeSelf);
            Assert.False(Child(Child(pager, "item_0"), "selected").activeSelf);

            // ChangePage animates as well and fires the change event; on the last page the right
            // arrow hides.
            page.ChangePage(2);
            Frames(120);
            Assert.Equal(-2000, ContentX(page), 0);
            Assert.Equal(new[] { 1, 2 }, changes);
            Assert.False(Child(arrow, "right").activeSelf);

            // A right-button drag moves nothing, so the content stays at -2000.
            Drag(page, -3000, PointerEventData.InputButton.Right);
            Frames(30);
            Assert.Equal(-2000, ContentX(page), 0);
        }

        [Fact]
        public void KScrollPage_EdgesAndRangeOfPages()
        {
            EngineLoop.Reset();
            GameObject arrow, pager;
            KScrollPage page = ScrollPage(out arrow, out pager);
            // Right of the first page: pulled back to page 0.
            Drag(page, 800);
            Frames(120);
            Assert.Equal(0, ContentX(page), 0);
            Assert.Equal(0, page.CurrentPage);
            // Pages out of range are ignored.
            page.ChangePage(3);
            page.ChangePage(-1);
            Frames(30);
            Assert.Equal(0, ContentX(page), 0);
            // Beyond the last page the content stays on it.
            page.ChangePage(2);
            Frames(120);
            // A 1500 drag further left from the last page ends back at -2000.
            Drag(page, -1500);
            Frames(120);
            Assert.Equal(-2000, ContentX(page), 0);
            Assert.Equal(2, page.CurrentPage);
            // A short drag back goes one page.
            Drag(page, 200);
            Frames(120);
            Assert.Equal(1, page.CurrentPage);
            Assert.Equal(-1000, ContentX(page), 0);
        }

        [Fact]
        public void KScrollbarsSliderAndScrollViews()
        {
            EngineLoop.Reset();
            GameObject go = Node("bar", null);
            // The handle has a "normal" state image with an ImageResizer and a "down" state;
            // "handleArea" is 200 wide.
            GameObject handle = Node("handle", go, 20, 10);
            GameObject normal = Node("normal", handle, 20, 10, typeof(ImageResizer));
            Node("down", handle, 20, 10);
            handle.AddComponent<StateImage>().stateList = new[] { "normal", "down" };
            Node("handleArea", go, 200, 10);
            KHScrollbar h = go.AddComponent<KHScrollbar>();
            // Adding KHScrollbar puts the handle into "normal" at once, with no step.
            Assert.Equal("normal", handle.GetComponent<StateImage>().State);
            // Binds, in this order, the types the chunk needs to read gameObject, value and size
            // and to add to onValueChanged.
            LuaChunk.Run("for _, k in ipairs({'Object', 'Component', 'UnityEngine_UI_Scrollbar', 'Game_UI_KScrollbar', 'UnityEvent_float'}) do LuaBinder.Bind(k) end");
            // Setting size then value fires onValueChanged; the last call records the name with
            // value 0.3 and size 0.5.
            object[] r = LuaChunk.Run(@"local h = ...
                local got
                h.onValueChanged:AddListener(function() got = string.format('%s %.1f %.1f', h.gameObject.name, h.value, h.size) end)
                h.size = 0.5
                h.value = 0.3
                return got", h);
            Assert.Equal("bar 0.3 0.5", r[0]);
            // The size change also reaches the "normal" image through its ImageResizer.
            Assert.Equal(new Vector2(120, 10), normal.GetComponent<RectTransform>().sizeDelta);
            // Pointer down switches the handle to "down", hiding "normal".
            h.OnPointerDown(Left());
            Assert.Equal("down", handle.GetComponent<StateImage>().State);
            Assert.False(normal.activeSelf);

            GameObject vgo = Node("vbar", null);
            Node("handle", vgo);
            Node("handleArea", vgo);
            // Built inactive so the direction set below is already in place when the scrollbar is
            // enabled; activation forces TopToBottom.
            vgo.SetActive(false);
            KVScrollbar v = vgo.AddComponent<KVScrollbar>();
            v.direction = Scrollbar.Direction.LeftToRight;
            vgo.SetActive(true);
            Assert.Equal(Scrollbar.Direction.TopToBottom, v.direction);

            GameObject sgo = Node("slider", null);
            GameObject fillArea = Node("fillArea", sgo);
            GameObject fill = Node("fill", fillArea);
            GameObject fillImage = Node("normal", fill, 80, 10, typeof(ImageResizer));
            fill.AddComponent<StateImage>().stateList = new[] { "normal" };
            KSlider slider = sgo.AddComponent<KSlider>();
            // Value 0.5 halves the 80-wide fill image to 40.
            slider.value = 0.5f;
            Assert.Equal(new Vector2(40, 10), fillImage.GetComponent<RectTransform>().sizeDelta);

            GameObject vw = Node("view", null);
            // The KScrollRect sits on "mask"; RefreshContent makes the sibling "content" its
            // content.
            Node("mask", vw, 100, 100, typeof(Mask), typeof(KScrollRect));
            GameObject content = Node("content", vw);
            GameObject vs = Node("vScrollbar", vw, 10, 100, typeof(Scrollbar));
            KScrollView view = vw.AddComponent<KScrollView>();
            view.RefreshContent();
            Assert.Same(content.GetComponent<RectTransform>(), view.ScrollRect.content);

            KScrollRect rect = (KScrollRect)view.ScrollRect;
            rect.verticalScrollbar = vs.GetComponent<Scrollbar>();
            // The vertical scrollbar, hidden first, shows while a drag is in progress and hides
            // again when it ends.
            vs.SetActive(false);
            rect.OnBeginDrag(Left());
            Assert.True(vs.activeSelf);
            rect.OnEndDrag(Left());
            Assert.False(vs.activeSelf);
        }

        [Fact]
        public void PercentBarsStateViewsAndImageEffects()
        {
            EngineLoop.Reset();
            GameObject pgo = Node("progress", null);
            GameObject bar = Node("bar", pgo);
            KProgressBar progress = pgo.AddComponent<KProgressBar>();
            // Percent 50 sets the bar's x scale to 0.5.
            progress.Percent = 50;
            Assert.Equal(0.5f, bar.transform.localScale.x);

            GameObject sgo = Node("simple", null);
            GameObject simpleImage = Node("normal", sgo, 100, 10, typeof(ImageResizer));
            sgo.AddComponent<StateImage>().stateList = new[] { "normal" };
            SimplePercentBar simple = sgo.AddComponent<SimplePercentBar>();
            // Percent runs 0 to 100 and Value 0 to 1 here: 20 gives 20 of the 100-wide image, and
            // 0.3 gives 30.
            simple.Percent = 20;
            Assert.Equal(20f, simpleImage.GetComponent<RectTransform>().sizeDelta.x, 3);
            EngineLoop.Step();
            simple.Value = 0.3f;
            Assert.Equal(30f, simpleImage.GetComponent<RectTransform>().sizeDelta.x, 3);

            GameObject mgo = Node("mask", null, 200, 10);
            GameObject slide = Node("slide", mgo);
            MaskPercentBar maskBar = mgo.AddComponent<MaskPercentBar>();
            // Percent 25 of a 200-wide mask moves the slide to -(1 - 0.25) × 200 = -150.
            maskBar.Percent = 25;
            Assert.Equal(-150f, slide.GetComponent<RectTransform>().anchoredPosition.x);

            GameObject tgo = Node("text", null);
            Node("on", tgo, 100, 100, typeof(Text));
            Node("off", tgo, 100, 100, typeof(Text));
            StateText text = tgo.AddComponent<StateText>();
            text.stateList = new[] { "on", "off" };
            text.State = "off";
            // An unknown state is ignored, leaving "off" shown and "on" hidden;
            // GetCurrentStateUIComponent returns the shown child's Text.
            text.State = "unknown";
            Assert.Equal("off", text.State);
            Assert.False(Child(tgo, "on").activeSelf);
            Assert.True(Child(tgo, "off").activeSelf);
            Assert.Same(Child(tgo, "off").GetComponent<Text>(), text.GetCurrentStateUIComponent());

            GameObject rgo = Node("resized", null, 100, 40);
            ImageResizer resizer = rgo.AddComponent<ImageResizer>();
            // Two calls with the same factors give the same size, so the factors do not compound:
            // 100 × 2 = 200 and 40 × 0.5 = 20.
            resizer.Resize(2, 0.5f);
            resizer.Resize(2, 0.5f);
            Assert.Equal(new Vector2(200, 20), rgo.GetComponent<RectTransform>().sizeDelta);

            GameObject rot = Node("rotated", null, 100, 40);
            rot.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
            // Adding ImageRotator moves the pivot from top-left to the centre and shifts
            // anchoredPosition by half the 100x40 size, (50, -20), so the image stays where it
            // was.
            ImageRotator rotator = rot.AddComponent<ImageRotator>();
            Assert.Equal(new Vector2(50, -20), rot.GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(new Vector2(0.5f, 0.5f), rot.GetComponent<RectTransform>().pivot);
            // 725 wraps to 725 - 2 × 360 = 5, both in angleZ and in the local z rotation.
            rotator.angleZ = 725;
            Assert.Equal(5f, rotator.angleZ);
            Assert.Equal(5f, rot.transform.localRotation.eulerAngles.z, 3);

            Material source = new Material("Fill");
            GameObject[] fills = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                fills[i] = Node("fill" + i, null);
                // Inactive while the image, material and effect fields are set, so the effect
                // starts on SetActive(true) with everything in place.
                fills[i].SetActive(false);
                Image image = fills[i].AddComponent<Image>();
                // Only the third image starts with source as its own material.
                if (i == 2)
                {
                    image.material = source;
                }
                ImageSolidFillEffect effect = fills[i].AddComponent<ImageSolidFillEffect>();
                effect.material = source;
                effect.mode = "solid";
                effect.percentage = 0.4f;
                effect.color = Color.black;
                fills[i].SetActive(true);
            }
            Material m0 = fills[0].GetComponent<Image>().material;
            // The first two images share one copy of source holding percentage 0.4 and black; the
            // third keeps source until SetEffect, which then gives it that same copy because its
            // values match.
            Assert.NotSame(source, m0);
            Assert.Equal(0.4f, m0.GetFloat("_percentage"));
            Assert.Equal(Color.black, m0.GetColor("_solidFillColor"));
            Assert.Same(m0, fills[1].GetComponent<Image>().material);
            Assert.Same(source, fills[2].GetComponent<Image>().material);
            fills[2].GetComponent<ImageSolidFillEffect>().SetEffect();
            Assert.Same(m0, fills[2].GetComponent<Image>().material);
            ImageSolidFillEffect third = fills[2].GetComponent<ImageSolidFillEffect>();
            // With 0.1 the third image gets a different material, m2; source itself keeps 0 for
            // _percentage throughout.
            third.percentage = 0.1f;
            third.SetEffect();
            Material m2 = fills[2].GetComponent<Image>().material;
            Assert.Equal(new[] { 0.4f, 0.1f, 0f }, new[] { m0, m2, source }.Select(m => m.GetFloat("_percentage")));
        }

        [Fact]
        public void KComponentUtil_Lookups()
        {
            EngineLoop.Reset();
            GameObject host = Node("BtnHost", null);
            GameObject a = Node("a", host);
            GameObject close = Node("BtnClose", a, 100, 100, typeof(Image));
            StateChild("state", host, "normal");
            Node("deep", a, 100, 100, typeof(StateImage));
            Node("imaged", host, 100, 100, typeof(Image), typeof(StateImage));
            // A slash path reaches a nested child.
            Assert.Same(close, KComponentUtil.GetChild(host, "a/BtnClose"));
            // Fallback: first name containing the text, the host included unless excluded.
            Assert.Same(host, KComponentUtil.GetChild(host, "Btn"));
            // With false the host is left out, so "Btn" reaches BtnClose; "Clo" matches it by part
            // of its name, and a text no name contains gives null.
            Assert.Same(close, KComponentUtil.GetChild(host, "Btn", false));
            Assert.Same(close, KComponentUtil.GetChild(host, "Clo"));
            Assert.Null(KComponentUtil.GetChild(host, "none"));
            Assert.Same(close.GetComponent<Image>(), KComponentUtil.GetChildComponent<Image>(host, "BtnClose"));
            // State children are direct children only, found behind other UI components too.
            Assert.Equal(2, KComponentUtil.GetStateChangeableChildren(host).Count);
            // Every digit is dropped, not only the trailing ones.
            Assert.Equal("itema", KComponentUtil.RemoveNumber("item12a3"));
            Assert.Equal(2, KComponentUtil.FindLastNumberIndex("btn12"));
            Assert.Equal(0, KComponentUtil.FindLastNumberIndex("123"));
        }

        [Fact]
        public void CommonUtil_TweensCallLuaOnCompletion()
        {
            EngineLoop.Reset();
            // The chunk sets the global done and returns a counter closure, passed to the tween as
            // its completion callback.
            LuaFunction count = (LuaFunction)LuaChunk.Run("done = 0 return function() done = done + 1 end")[0];
            GameObject go = Node("moved", null);
            RectTransform rt = go.GetComponent<RectTransform>();
            // Move over 0.5 seconds: after 15 frames done is still 0; after 35 the position is
            // exactly (10, 0, 0) and done is 1, so the callback runs once, at the end.
            CommonUtil.TransformDoLocalMove(rt, new Vector3(10, 0, 0), 0.5f, count);
            Frames(15);
            Assert.Equal(0.0, LuaChunk.Run("return done")[0]);
            Frames(20);
            Assert.Equal(new Vector3(10, 0, 0), rt.localPosition);
            Assert.Equal(1.0, LuaChunk.Run("return done")[0]);
        }

        [Fact]
        public void ComponetGetter_FindsAWidgetInTheChildren()
        {
            EngineLoop.Reset();
            GameObject root = Node("root", null);
            // One KButton on a child of root is found; root itself carries none.
            Node("b", root, 100, 100, typeof(KButtonStateBunch), typeof(KButton));
            Assert.Single(ComponetGetter.GetKButtonsInChildren(root, false));
        }

        [Fact]
        public void EventTriggerListener_GetOnceAndDelegatesGetTheObject()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("target");
            // Get adds the listener on the first call and returns that same one afterwards.
            EventTriggerListener listener = EventTriggerListener.Get(go);
            Assert.Same(listener, EventTriggerListener.Get(go));
            List<string> got = new List<string>();
            listener.onClick = o => got.Add("click " + o.name);
            listener.onUp = o => got.Add("up " + o.name);
            listener.onUpdateSelect = o => got.Add("update " + o.name);
            listener.OnPointerClick(Left());
            listener.OnPointerUp(Left());
            // No onDown is set, so OnPointerDown adds nothing; each set delegate receives the
            // target GameObject.
            listener.OnPointerDown(Left());
            listener.OnUpdateSelected(new BaseEventData());
            Assert.Equal(new[] { "click target", "up target", "update target" }, got);
        }

        [Fact]
        public void GameObjectEM_ChildrenComponentsColorAndGray()
        {
            EngineLoop.Reset();
            GameObject root = Node("root", null);
            GameObject a = Node("a", root);
            GameObject icon = Node("icon", a, 100, 100, typeof(Image));
            GameObject label = Node("label", root, 100, 100, typeof(Text));
            // With a inactive, the path lookup still reaches icon, a bare name needs
            // ExFindChildInAll, and component searches return inactive components only when passed
            // true.
            a.SetActive(false);
            Assert.Same(icon, GameObjectEM.ExFindChild(root, "a/icon"));
            Assert.Null(GameObjectEM.ExFindChild(root, "icon"));
            Assert.Same(icon, GameObjectEM.ExFindChildInAll(root, "icon"));
            Assert.Empty(GameObjectEM.ExGetComponentsInChild(root, typeof(Image)));
            Array images = GameObjectEM.ExGetComponentsInChild(root, typeof(Image), true);
            // The result is typed as an array of the requested component.
            Assert.IsType<Image[]>(images);
            Assert.Single(images);
            // By name, "Graphic" matches both the Image and the Text; the full name
            // "UnityEngine.UI.Text" finds the active label without the flag.
            Assert.Equal(2, GameObjectEM.ExGetComponentsInChild(root, "Graphic", true).Length);
            Assert.Single(GameObjectEM.ExGetComponentsInChild(root, "UnityEngine.UI.Text", false));

            GameObjectEM.ExApplyColor(root, new Color(1, 0, 0, 1));
            Assert.Equal(new Color(1, 0, 0, 1), icon.GetComponent<Image>().color);
            // Gray turns (1, 0, 0) into 0.299 on each channel, the red weight of the common luma
            // formula, keeping alpha; ExSetGray false restores the red applied before.
            GameObjectEM.ExSetGray(root, true);
            GameObjectEM.ExApplyGray(root);
            Assert.Equal(new Color(0.299f, 0.299f, 0.299f, 1), label.GetComponent<Text>().color);
            GameObjectEM.ExSetGray(root, false);
            Assert.Equal(new Color(1, 0, 0, 1), label.GetComponent<Text>().color);
            // The path form grays only a's subtree, leaving label red, and ExClearGray with the
            // same path restores icon.
            GameObjectEM.ExSetGray(root, "a", true);
            Assert.Equal(0.299f, icon.GetComponent<Image>().color.g);
            Assert.Equal(new Color(1, 0, 0, 1), label.GetComponent<Text>().color);
            GameObjectEM.ExClearGray(root, "a");
            Assert.Equal(new Color(1, 0, 0, 1), icon.GetComponent<Image>().color);
        }

        [Fact]
        public void ImagePlus_HitsOnlyInsideItsCollider()
        {
            EngineLoop.Reset();
            Camera camera = new GameObject("camera").AddComponent<Camera>();
            // The shape is placed at the origin of the ray through screen point (300, 200), so
            // that point falls inside the small triangle collider.
            Ray ray = camera.ScreenPointToRay(new Vector3(300, 200, 0));
            GameObject go = Node("shape", null, 100, 100);
            go.transform.position = new Vector3(ray.origin.x, ray.origin.y, 0);
            go.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-5, -5), new Vector2(5, -5), new Vector2(0, 5) };
            ImagePlus image = go.AddComponent<ImagePlus>();
            Assert.True(image.IsRaycastLocationValid(new Vector2(300, 200), camera));
            // A far screen point misses the collider and is rejected.
            Assert.False(image.IsRaycastLocationValid(new Vector2(900, 600), camera));
        }

        [Fact]
        public void UIViewport_FitsItsCameraBetweenTheMarkers()
        {
            EngineLoop.Reset();
            Camera source = new GameObject("source").AddComponent<Camera>();
            GameObject topLeft = new GameObject("topLeft");
            // Markers at world (128, 540) and (640, 180); after a step the viewport camera's rect
            // matches their screen positions as screen fractions: x from the top-left, y from the
            // bottom-right, width and height from their differences.
            topLeft.transform.position = new Vector3(128, 540, 0);
            GameObject bottomRight = new GameObject("bottomRight");
            bottomRight.transform.position = new Vector3(640, 180, 0);
            GameObject go = new GameObject("viewport");
            UIViewport viewport = go.AddComponent<UIViewport>();
            // Adding UIViewport leaves a Camera on the same object, read here.
            Camera cam = go.GetComponent<Camera>();
            viewport.sourceCamera = source;
            viewport.fullSize = 10f;
            viewport.topLeft = topLeft.transform;
            viewport.bottomRight = bottomRight.transform;
            EngineLoop.Step();
            Vector3 p0 = source.WorldToScreenPoint(topLeft.transform.position);
            Vector3 p1 = source.WorldToScreenPoint(bottomRight.transform.position);
            Rect expected = new Rect(p0.x / Screen.width, p1.y / Screen.height, (p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);
            Assert.Equal(expected, cam.rect);
            // The orthographic size is fullSize times that height fraction, and the camera is on.
            Assert.Equal(10f * expected.height, cam.orthographicSize, 4);
            Assert.True(cam.enabled);
            // With a marker inactive, the next step turns the camera off.
            topLeft.SetActive(false);
            EngineLoop.Step();
            Assert.False(cam.enabled);
        }
    }
}
