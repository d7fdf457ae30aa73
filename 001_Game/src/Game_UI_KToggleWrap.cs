/*
 * Exposes KToggle to Lua under the name "Game.UI.KToggle", with Toggle as the parent type,
 * following the same callback pattern as the group wrapper. Lua can forward pointer events to a
 * toggle, look up a child by path or its state-changeable children, read the static
 * CHILD_CHECKMARK, and read or write Index. Field accessors resolve the toggle through
 * GetFieldOwner, and methods use GetSelf.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Game.UI;

public class Game_UI_KToggleWrap
{
    private static Type classType = typeof(KToggle);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("OnPointerDown", new LuaCSFunction(OnPointerDown)),
            new LuaMethod("OnPointerUp", new LuaCSFunction(OnPointerUp)),
            new LuaMethod("OnPointerEnter", new LuaCSFunction(OnPointerEnter)),
            new LuaMethod("OnPointerExit", new LuaCSFunction(OnPointerExit)),
            new LuaMethod("GetChild", new LuaCSFunction(GetChild)),
            new LuaMethod("GetStateChangeableChildren", new LuaCSFunction(GetStateChangeableChildren)),
            new LuaMethod("New", new LuaCSFunction(_CreateGame_UI_KToggle)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
        };

        // CHILD_CHECKMARK is registered with a null setter, so Lua gets a getter only. Index can
        // be both read and written.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("CHILD_CHECKMARK", new LuaCSFunction(get_CHILD_CHECKMARK), null),
            new LuaField("Index", new LuaCSFunction(get_Index), new LuaCSFunction(set_Index)),
        };

        LuaScriptMgr.RegisterLib(L, "Game.UI.KToggle", typeof(KToggle), methods, fields, typeof(Toggle));
    }

    /// <summary>
    /// 取得字段访问的目标对象,为空时报错
    /// </summary>
    private static KToggle GetFieldOwner(IntPtr L, string member)
    {
        // A value of another type in slot 1 fails at the cast; only null reaches the check and its
        // Lua error messages.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        KToggle toggle = (KToggle)obj;
        if (toggle == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name " + member);
            else
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil(c#) value");
        }
        return toggle;
    }

    private static KToggle GetSelf(IntPtr L)
    {
        return (KToggle)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KToggle");
    }

    /// <summary>
    /// Shared by the four pointer wrappers. It reads slot 2 as a .NET PointerEventData object.
    /// </summary>
    private static PointerEventData GetEventData(IntPtr L)
    {
        return (PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(PointerEventData));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateGame_UI_KToggle(IntPtr L)
    {
        // Always raises an error, so toggles cannot be created from Lua.
        LuaDLL.luaL_error(L, "Game.UI.KToggle class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CHILD_CHECKMARK(IntPtr L)
    {
        // Reads the static member and uses no stack slot, so it works without a toggle instance.
        LuaScriptMgr.Push(L, KToggle.CHILD_CHECKMARK);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Index(IntPtr L)
    {
        KToggle toggle = GetFieldOwner(L, "Index");
        LuaScriptMgr.Push(L, toggle.Index);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Index(IntPtr L)
    {
        KToggle toggle = GetFieldOwner(L, "Index");
        // The Lua number is truncated to int, so 3.9 becomes 3 before it is assigned.
        toggle.Index = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerDown(IntPtr L)
    {
        // Expects exactly two values, the toggle and the event data. The event is passed directly
        // to the toggle's handler.
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggle toggle = GetSelf(L);
        toggle.OnPointerDown(GetEventData(L));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerUp(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggle toggle = GetSelf(L);
        toggle.OnPointerUp(GetEventData(L));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerEnter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggle toggle = GetSelf(L);
        toggle.OnPointerEnter(GetEventData(L));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnPointerExit(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggle toggle = GetSelf(L);
        toggle.OnPointerExit(GetEventData(L));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetChild(IntPtr L)
    {
        // Slot 2 is the child path, and the GameObject returned by the toggle is pushed whether or
        // not it is null.
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggle toggle = GetSelf(L);
        string path = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.GameObject child = toggle.GetChild(path);
        LuaScriptMgr.Push(L, child);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetStateChangeableChildren(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Takes only the toggle and pushes its list of IStateChangeable children as one object.
        List<IStateChangeable> children = GetSelf(L).GetStateChangeableChildren();
        LuaScriptMgr.PushObject(L, children);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // As in the group wrapper, any value that is not a UnityEngine.Object becomes null before
        // the comparison.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        LuaScriptMgr.Push(L, left == right);
        return 1;
    }
}
