/*
 * Exposes Game.UI.KScrollbar to Lua, registering it with UnityEngine.UI.Scrollbar as the base type
 * and with no fields of its own. The four pointer callbacks each take self and a PointerEventData
 * from the stack and forward them to the component's handler, returning nothing. UpdateHandleSize,
 * GetChild and GetStateChangeableChildren pass through to the component and push back any return
 * value. New always raises a Lua error, GetClassType returns the cached Type, and __eq uses
 * Unity's object equality.
 */
using LuaInterface;

public class Game_UI_KScrollbarWrap
{
	public Game_UI_KScrollbarWrap()
	{
	}

	private static System.Type classType = typeof(Game.UI.KScrollbar);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnPointerDown", OnPointerDown),
			new LuaMethod("OnPointerUp", OnPointerUp),
			new LuaMethod("OnPointerEnter", OnPointerEnter),
			new LuaMethod("OnPointerExit", OnPointerExit),
			new LuaMethod("UpdateHandleSize", UpdateHandleSize),
			new LuaMethod("GetChild", GetChild),
			new LuaMethod("GetStateChangeableChildren", GetStateChangeableChildren),
			new LuaMethod("New", _CreateGame_UI_KScrollbar),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The field table is empty, so this wrapper registers no properties of its own.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KScrollbar", typeof(Game.UI.KScrollbar), regs, fields, typeof(UnityEngine.UI.Scrollbar));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGame_UI_KScrollbar(System.IntPtr L)
	{
		// luaL_error does not return. New exists only to report that KScrollbar cannot be created
		// from Lua.
		LuaDLL.luaL_error(L, "Game.UI.KScrollbar class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerDown(System.IntPtr L)
    {
        // The count is 2, for self plus the event data, as in obj:OnPointerDown(eventData) from
        // Lua. OnPointerUp, OnPointerEnter and OnPointerExit below share this two-argument shape
        // and return nothing.
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        obj.OnPointerDown(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerUp(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        obj.OnPointerUp(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerEnter(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        obj.OnPointerEnter(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerExit(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
        obj.OnPointerExit(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int UpdateHandleSize(System.IntPtr L)
    {
        // Only self is passed, and the call pushes no result.
        LuaScriptMgr.CheckArgsCount(L, 1);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        obj.UpdateHandleSize();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetChild(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        // The child name comes from slot 2 as a Lua string. The GameObject that GetChild returns
        // is pushed as the single result.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.GameObject o = obj.GetChild(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetStateChangeableChildren(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Game.UI.KScrollbar obj = (Game.UI.KScrollbar)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KScrollbar");
        System.Collections.Generic.List<Game.UI.IStateChangeable> o = obj.GetStateChangeableChildren();
        // The whole list is pushed with PushObject as one value, so Lua receives a single result.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts map any value that is not a UnityEngine.Object to null, so two such values
        // compare equal, and a destroyed object also equals null under Unity's ==.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
