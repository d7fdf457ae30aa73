/*
 * Exposes Game.UI.KScrollView to Lua through LuaScriptMgr.RegisterLib, with Game.UI.KContainer as
 * the base type. Lua gets one instance method, RefreshContent, and five read-only fields. Each
 * field getter takes the object from stack slot 1, raises a Lua error if it is null, and otherwise
 * pushes the member's value. New always raises an error, GetClassType returns the cached Type, and
 * __eq compares two wrapped values with Unity's equality.
 */
using LuaInterface;

public class Game_UI_KScrollViewWrap
{
	public Game_UI_KScrollViewWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed unchanged by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(Game.UI.KScrollView);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RefreshContent", RefreshContent),
			new LuaMethod("New", _CreateGame_UI_KScrollView),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every field has a null setter, so Lua can read Mask, Content, ScrollRect and both
		// scrollbars but cannot replace them through this wrapper.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Mask", get_Mask, null),
			new LuaField("Content", get_Content, null),
			new LuaField("ScrollRect", get_ScrollRect, null),
			new LuaField("HScrollbar", get_HScrollbar, null),
			new LuaField("VScrollbar", get_VScrollbar, null),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KScrollView", typeof(Game.UI.KScrollView), regs, fields, typeof(Game.UI.KContainer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGame_UI_KScrollView(System.IntPtr L)
	{
		// luaL_error raises and does not return, so Lua code cannot construct a KScrollView
		// through New.
		LuaDLL.luaL_error(L, "Game.UI.KScrollView class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Mask(System.IntPtr L)
    {
        // Each getter below repeats this guard. A null object gives an unknown-member error when
        // slot 1 is a Lua table and a nil-value error otherwise, and because luaL_error does not
        // return, the push is skipped.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollView obj = (Game.UI.KScrollView)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Mask");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Mask on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.Mask);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Content(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollView obj = (Game.UI.KScrollView)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Content");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Content on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.Content);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ScrollRect(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollView obj = (Game.UI.KScrollView)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ScrollRect");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ScrollRect on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.ScrollRect);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_HScrollbar(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollView obj = (Game.UI.KScrollView)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name HScrollbar");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index HScrollbar on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.HScrollbar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_VScrollbar(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollView obj = (Game.UI.KScrollView)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name VScrollbar");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index VScrollbar on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.VScrollbar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RefreshContent(System.IntPtr L)
    {
        // Only self is allowed, so obj:RefreshContent() from Lua takes no further arguments, and
        // nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 1);
        Game.UI.KScrollView obj = (Game.UI.KScrollView)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollView");
        obj.RefreshContent();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Values that are not UnityEngine.Object become null through as, so two of them compare
        // equal. Unity's == also matches a destroyed object against null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
