/*
 * Exposes KToggleGroup to Lua through LuaInterface. Register builds tables of method and field
 * callbacks and hands them to LuaScriptMgr.RegisterLib under the name "Game.UI.KToggleGroup", with
 * ToggleGroup passed as the parent type. Each callback reads its arguments from the Lua stack with
 * the group in slot 1, calls the matching C# member, pushes any result and returns the number of
 * values it pushed. Field accessors find their group through GetFieldOwner, which raises a Lua
 * error naming the member when slot 1 holds no group, while methods use GetSelf. Lua functions
 * given as listeners are turned into C# delegates by GetSelectCallback and GetUnSelectCallback
 * before they reach the group.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.UI;
using Game.UI;

public class Game_UI_KToggleGroupWrap
{
    /// <summary>
    /// Cached once and pushed to Lua by GetClassType.
    /// </summary>
    private static Type classType = typeof(KToggleGroup);

    public static void Register(IntPtr L)
    {
        // Each string is the name Lua scripts use on a group. "New" maps to a function that always
        // raises an error, and "__eq" supplies the metamethod for comparing two wrapped objects
        // with ==.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("AddSelectChangeListener", new LuaCSFunction(AddSelectChangeListener)),
            new LuaMethod("RemoveSelectChangeListener", new LuaCSFunction(RemoveSelectChangeListener)),
            new LuaMethod("AddUnSelectChangeListener", new LuaCSFunction(AddUnSelectChangeListener)),
            new LuaMethod("RemoveUnSelectChangeListener", new LuaCSFunction(RemoveUnSelectChangeListener)),
            new LuaMethod("GetToggleList", new LuaCSFunction(GetToggleList)),
            new LuaMethod("get_Item", new LuaCSFunction(get_Item)),
            new LuaMethod("RegisterToggle", new LuaCSFunction(RegisterToggle)),
            new LuaMethod("UnregisterToggle", new LuaCSFunction(UnregisterToggle)),
            new LuaMethod("GetChild", new LuaCSFunction(GetChild)),
            new LuaMethod("GetStateChangeableChildren", new LuaCSFunction(GetStateChangeableChildren)),
            new LuaMethod("ResetToUnSelect", new LuaCSFunction(ResetToUnSelect)),
            new LuaMethod("SetAllTogglesOff", new LuaCSFunction(SetAllTogglesOff)),
            new LuaMethod("New", new LuaCSFunction(_CreateGame_UI_KToggleGroup)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
        };

        // Each entry pairs a getter with a setter. Getters read the group from slot 1, and setters
        // take the new value from slot 3.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("onSelectedChangedList", new LuaCSFunction(get_onSelectedChangedList), new LuaCSFunction(set_onSelectedChangedList)),
            new LuaField("onUnSelectedChangedList", new LuaCSFunction(get_onUnSelectedChangedList), new LuaCSFunction(set_onUnSelectedChangedList)),
            new LuaField("onSelectedIndexChanged", new LuaCSFunction(get_onSelectedIndexChanged), new LuaCSFunction(set_onSelectedIndexChanged)),
            new LuaField("SelectIndex", new LuaCSFunction(get_SelectIndex), new LuaCSFunction(set_SelectIndex)),
        };

        // The last argument names ToggleGroup as the parent type of the registered class.
        LuaScriptMgr.RegisterLib(L, "Game.UI.KToggleGroup", typeof(KToggleGroup), methods, fields, typeof(ToggleGroup));
    }

    /// <summary>
    /// 取得字段访问的目标对象,为空时报错
    /// </summary>
    private static KToggleGroup GetFieldOwner(IntPtr L, string member)
    {
        // The direct cast lets null through but throws InvalidCastException for an object of
        // another type, so only a null value reaches the check below.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        KToggleGroup group = (KToggleGroup)obj;
        if (group == null)
        {
            // A table in slot 1 gets the "unknown member name" message. Any other value, such as
            // nil, gets the "attempt to index ... on a nil(c#) value" message.
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name " + member);
            else
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil(c#) value");
        }
        return group;
    }

    /// <summary>
    /// Used by the method wrappers. It checks slot 1 against the registered class name, while field
    /// accessors use GetFieldOwner for their member-specific messages.
    /// </summary>
    private static KToggleGroup GetSelf(IntPtr L)
    {
        return (KToggleGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KToggleGroup");
    }

    /// <summary>
    /// Slot pos may hold either a Lua function or a .NET delegate object. Anything other than a
    /// function is cast straight to OnSelectedIndexChanged.
    /// </summary>
    private static OnSelectedIndexChanged GetSelectCallback(IntPtr L, int pos)
    {
        if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TFUNCTION)
            return (OnSelectedIndexChanged)LuaScriptMgr.GetNetObject(L, pos, typeof(OnSelectedIndexChanged));

        // Each call wraps the Lua function in a new closure, so two calls with the same Lua
        // function give two distinct delegate instances. The closure also keeps the state pointer
        // L it was created with.
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, pos);
        return (param, index) =>
        {
            // When the group invokes the delegate, it pushes param, then index, then passes 2 to
            // PCall as the argument count. BeginPCall and EndPCall bracket the call with the same
            // top value.
            int top = func.BeginPCall();
            LuaScriptMgr.PushVarObject(L, param);
            LuaScriptMgr.Push(L, index);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
    }

    /// <summary>
    /// Same conversion as GetSelectCallback, but for the unselect delegate type.
    /// </summary>
    private static OnUnSelectedIndexChanged GetUnSelectCallback(IntPtr L, int pos)
    {
        if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TFUNCTION)
            return (OnUnSelectedIndexChanged)LuaScriptMgr.GetNetObject(L, pos, typeof(OnUnSelectedIndexChanged));

        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, pos);
        return (param, index) =>
        {
            int top = func.BeginPCall();
            LuaScriptMgr.PushVarObject(L, param);
            LuaScriptMgr.Push(L, index);
            func.PCall(top, 2);
            func.EndPCall(top);
        };
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateGame_UI_KToggleGroup(IntPtr L)
    {
        // Raises an error for every call, so Lua code can only reach groups obtained from existing
        // objects.
        LuaDLL.luaL_error(L, "Game.UI.KToggleGroup class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_onSelectedChangedList(IntPtr L)
    {
        // Pushes the group's list object itself as a .NET object. Lua receives no table of its
        // entries.
        KToggleGroup group = GetFieldOwner(L, "onSelectedChangedList");
        LuaScriptMgr.PushObject(L, group.onSelectedChangedList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_onUnSelectedChangedList(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "onUnSelectedChangedList");
        LuaScriptMgr.PushObject(L, group.onUnSelectedChangedList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_onSelectedIndexChanged(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "onSelectedIndexChanged");
        LuaScriptMgr.PushObject(L, group.onSelectedIndexChanged);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SelectIndex(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "SelectIndex");
        LuaScriptMgr.Push(L, group.SelectIndex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_onSelectedChangedList(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "onSelectedChangedList");
        Type listType = typeof(List<KeyValuePair<object, OnSelectedIndexChanged>>);
        // Replaces the whole listener list with the value in slot 3. That value must be a List of
        // exactly this KeyValuePair type.
        group.onSelectedChangedList = (List<KeyValuePair<object, OnSelectedIndexChanged>>)LuaScriptMgr.GetNetObject(L, 3, listType);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_onUnSelectedChangedList(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "onUnSelectedChangedList");
        Type listType = typeof(List<KeyValuePair<object, OnUnSelectedIndexChanged>>);
        group.onUnSelectedChangedList = (List<KeyValuePair<object, OnUnSelectedIndexChanged>>)LuaScriptMgr.GetNetObject(L, 3, listType);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_onSelectedIndexChanged(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "onSelectedIndexChanged");
        // Unlike the two listener lists, this field is a KComponentEvent<int>, and it is replaced
        // wholesale by the value in slot 3.
        group.onSelectedIndexChanged = (KComponentEvent<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(KComponentEvent<int>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_SelectIndex(IntPtr L)
    {
        KToggleGroup group = GetFieldOwner(L, "SelectIndex");
        // The Lua number is truncated toward zero by the int cast, so 2.7 becomes 2 and -1.5
        // becomes -1.
        group.SelectIndex = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int AddSelectChangeListener(IntPtr L)
    {
        // Expects exactly three stack values: the group, the callback in slot 2 and a param in
        // slot 3. The param can be any Lua value and goes to the group together with the callback.
        LuaScriptMgr.CheckArgsCount(L, 3);
        KToggleGroup group = GetSelf(L);
        OnSelectedIndexChanged callback = GetSelectCallback(L, 2);
        object param = LuaScriptMgr.GetVarObject(L, 3);
        group.AddSelectChangeListener(callback, param);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RemoveSelectChangeListener(IntPtr L)
    {
        // Builds its callback the same way as AddSelectChangeListener, so a Lua function yields a
        // new delegate here as well.
        LuaScriptMgr.CheckArgsCount(L, 3);
        KToggleGroup group = GetSelf(L);
        OnSelectedIndexChanged callback = GetSelectCallback(L, 2);
        object param = LuaScriptMgr.GetVarObject(L, 3);
        group.RemoveSelectChangeListener(callback, param);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int AddUnSelectChangeListener(IntPtr L)
    {
        // Same three-slot layout as the select listener, using the unselect delegate type.
        LuaScriptMgr.CheckArgsCount(L, 3);
        KToggleGroup group = GetSelf(L);
        OnUnSelectedIndexChanged callback = GetUnSelectCallback(L, 2);
        object param = LuaScriptMgr.GetVarObject(L, 3);
        group.AddUnSelectChangeListener(callback, param);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RemoveUnSelectChangeListener(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        KToggleGroup group = GetSelf(L);
        OnUnSelectedIndexChanged callback = GetUnSelectCallback(L, 2);
        object param = LuaScriptMgr.GetVarObject(L, 3);
        group.RemoveUnSelectChangeListener(callback, param);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetToggleList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Takes the group as its only argument and pushes the returned list as a .NET object.
        List<KToggle> toggles = GetSelf(L).GetToggleList();
        LuaScriptMgr.PushObject(L, toggles);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Item(IntPtr L)
    {
        // Slot 2 holds the index, truncated to int. How an out-of-range index is handled is left
        // to the group's indexer.
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggleGroup group = GetSelf(L);
        int index = (int)LuaScriptMgr.GetNumber(L, 2);
        KToggle toggle = group[index];
        LuaScriptMgr.Push(L, toggle);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int RegisterToggle(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggleGroup group = GetSelf(L);
        // Slot 2 must hold a KToggle Unity object; that value is passed to the group's
        // registration.
        KToggle toggle = (KToggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(KToggle));
        group.RegisterToggle(toggle);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int UnregisterToggle(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggleGroup group = GetSelf(L);
        KToggle toggle = (KToggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(KToggle));
        group.UnregisterToggle(toggle);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetChild(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        KToggleGroup group = GetSelf(L);
        // Slot 2 is read as a string path, and the GameObject the group returns for it is pushed,
        // including a null result.
        string path = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.GameObject child = group.GetChild(path);
        LuaScriptMgr.Push(L, child);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetStateChangeableChildren(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Pushes the group's list of IStateChangeable children as one .NET object.
        List<IStateChangeable> children = GetSelf(L).GetStateChangeableChildren();
        LuaScriptMgr.PushObject(L, children);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ResetToUnSelect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Both reset calls take the group as their only argument and push nothing back.
        GetSelf(L).ResetToUnSelect();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetAllTogglesOff(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        GetSelf(L).SetAllTogglesOff();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Each side is converted with "as", so any value that is not a UnityEngine.Object becomes
        // null. Comparing the two through UnityEngine.Object's == means two non-Unity values, both
        // null, compare as equal.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        LuaScriptMgr.Push(L, left == right);
        return 1;
    }
}
