/*
 * Exposes Game.UI.KScrollPage to Lua. Register builds a table of callable methods and a table of
 * property accessors, then passes both to LuaScriptMgr.RegisterLib under the name
 * Game.UI.KScrollPage, with Game.UI.KContainer as the base type. Every callback takes the Lua
 * state pointer, reads its arguments from the Lua stack, calls the matching member on the C#
 * object, and returns how many values it pushed back. Property getters read the target object from
 * stack slot 1, and setters read the object from slot 1 and the new value from slot 3. Both raise
 * a Lua error when slot 1 does not resolve to an object. Method callbacks first check the argument
 * count, and self counts as the first argument.
 */
using LuaInterface;

public class Game_UI_KScrollPageWrap
{
	public Game_UI_KScrollPageWrap()
	{
	}

	/// <summary>
	/// Cached once for the class; GetClassType pushes this same Type on every call.
	/// </summary>
	private static System.Type classType = typeof(Game.UI.KScrollPage);

	public static void Register(System.IntPtr L)
	{
		// Each entry maps a Lua-visible name to its callback; __eq is the metamethod Lua uses when
		// == compares two wrapped values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetViewTransform", GetViewTransform),
			new LuaMethod("OnBeginDrag", OnBeginDrag),
			new LuaMethod("OnDrag", OnDrag),
			new LuaMethod("OnEndDrag", OnEndDrag),
			new LuaMethod("ChangePage", ChangePage),
			new LuaMethod("New", _CreateGame_UI_KScrollPage),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. CurrentPage has a null setter, so Lua can read
		// the page index but cannot assign it through this wrapper.
		LuaField[] fields = new LuaField[]
		{
            new LuaField("onCurrentPageChanged", get_onCurrentPageChanged, set_onCurrentPageChanged),
            new LuaField("elasticity", get_elasticity, set_elasticity),
            new LuaField("decelerationRate", get_decelerationRate, set_decelerationRate),
            new LuaField("velocity", get_velocity, set_velocity),
            new LuaField("TotalPage", get_TotalPage, set_TotalPage),
            new LuaField("CurrentPage", get_CurrentPage, null),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KScrollPage", typeof(Game.UI.KScrollPage), regs, fields, typeof(Game.UI.KContainer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGame_UI_KScrollPage(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so any Lua call to New fails here,
		// and the return below only satisfies the C# signature.
		LuaDLL.luaL_error(L, "Game.UI.KScrollPage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Returns 1 because exactly one value, the cached Type, is left on the stack for the
		// caller.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_onCurrentPageChanged(System.IntPtr L)
    {
        // Slot 1 is the object being indexed. A non-null value of another type makes the cast
        // below throw, so only a null lookup reaches the error branch.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        // A null result means slot 1 held no C# object. The Lua type chooses the message,
        // separating a plain Lua table that lacks this member from any other value, such as nil.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name onCurrentPageChanged");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index onCurrentPageChanged on a nil(c#) value");
            }
        }

        // Reached only with a non-null obj, since luaL_error does not return. The event object is
        // pushed with PushObject, while the numeric getters below use Push.
        LuaScriptMgr.PushObject(L, obj.onCurrentPageChanged);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_elasticity(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name elasticity");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index elasticity on a nil(c#) value");
            }
        }

        // Same guard pattern as onCurrentPageChanged; every getter and setter in this class
        // repeats it with its own member name in the error text.
        LuaScriptMgr.Push(L, obj.elasticity);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_decelerationRate(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name decelerationRate");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index decelerationRate on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.decelerationRate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_velocity(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name velocity");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index velocity on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.velocity);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_TotalPage(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TotalPage");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TotalPage on a nil(c#) value");
            }
        }

        LuaScriptMgr.Push(L, obj.TotalPage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CurrentPage(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CurrentPage");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CurrentPage on a nil(c#) value");
            }
        }

        // From Lua, ChangePage is the only registered call that takes a page number, because this
        // field has no setter.
        LuaScriptMgr.Push(L, obj.CurrentPage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_onCurrentPageChanged(System.IntPtr L)
    {
        // The new value is read from slot 3, which matches Lua's __newindex argument order of
        // object, key, value; slot 2 holds the key and is not read.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name onCurrentPageChanged");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index onCurrentPageChanged on a nil(c#) value");
            }
        }

        // GetNetObject is given the expected type PageChangedEvent. The assignment replaces the
        // whole event object rather than adding a listener to it.
        obj.onCurrentPageChanged = (Game.UI.PageChangedEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(Game.UI.PageChangedEvent));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_elasticity(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name elasticity");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index elasticity on a nil(c#) value");
            }
        }

        // The Lua number is narrowed to float, so values beyond float precision are rounded on
        // assignment; decelerationRate and velocity below do the same.
        obj.elasticity = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_decelerationRate(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name decelerationRate");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index decelerationRate on a nil(c#) value");
            }
        }

        obj.decelerationRate = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_velocity(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name velocity");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index velocity on a nil(c#) value");
            }
        }

        obj.velocity = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_TotalPage(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TotalPage");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TotalPage on a nil(c#) value");
            }
        }

        // The cast to int truncates toward zero, so assigning 3.7 from Lua stores 3 and -1.5
        // stores -1.
        obj.TotalPage = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetViewTransform(System.IntPtr L)
    {
        // The count is 1 because self is the only argument to obj:GetViewTransform() from Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollPage");
        // The Vector2 result is pushed back as the single return value, hence return 1.
        UnityEngine.Vector2 o = obj.GetViewTransform();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnBeginDrag(System.IntPtr L)
    {
        // The count is 2, for self plus the PointerEventData, as in obj:OnBeginDrag(eventData)
        // from Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollPage");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        // The wrapper forwards the event and keeps no state of its own. OnDrag and OnEndDrag below
        // have the same shape, and they push nothing back, hence return 0.
        obj.OnBeginDrag(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnDrag(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollPage");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        obj.OnDrag(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnEndDrag(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollPage");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        obj.OnEndDrag(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ChangePage(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollPage obj = (Game.UI.KScrollPage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollPage");
        // The page argument is truncated toward zero, so ChangePage(2.9) from Lua passes 2. This
        // wrapper does no range check against TotalPage.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.ChangePage(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts turn any value that is not a UnityEngine.Object into null, so two such
        // values compare equal. Unity's overloaded == also treats a destroyed object as equal to
        // null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
