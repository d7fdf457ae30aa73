/*
 * Gives Lua scripts a UnityEngine.UI.ToggleGroup with three instance methods, ActiveToggles,
 * AnyTogglesOn and SetAllTogglesOff. It registers with UIBehaviour as the parent type, besides the
 * usual refusing New, GetClassType and __eq. Each method expects only the group itself, fetched
 * from slot 1 through GetUnityObjectSelf. Scripts therefore call them with colon syntax, such as
 * group:AnyTogglesOn().
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class UnityEngine_UI_ToggleGroupWrap
{
	static Type classType = typeof(UnityEngine.UI.ToggleGroup);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ActiveToggles", ActiveToggles),
			new LuaMethod("AnyTogglesOn", AnyTogglesOn),
			new LuaMethod("SetAllTogglesOff", SetAllTogglesOff),
			new LuaMethod("New", _CreateUnityEngine_UI_ToggleGroup),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.ToggleGroup", classType, regs, fields, typeof(UnityEngine.EventSystems.UIBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_ToggleGroup(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.UI.ToggleGroup class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The toggles that are on, given to the script as a sequence (1..n).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActiveToggles(IntPtr L)
	{
		// Exactly one argument, the group, is allowed. A dot call group.ActiveToggles() passes
		// none and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.ToggleGroup obj = (UnityEngine.UI.ToggleGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.ToggleGroup");
		// ActiveToggles yields an enumerable. Copying it into a list and then an array fixes the
		// set of toggles at this moment, and a group with none on gives an empty array.
		List<UnityEngine.UI.Toggle> o = new List<UnityEngine.UI.Toggle>(obj.ActiveToggles());
		LuaScriptMgr.PushArray(L, o.ToArray());
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AnyTogglesOn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The group is fetched anew in each method; no state is kept between calls.
		UnityEngine.UI.ToggleGroup obj = (UnityEngine.UI.ToggleGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.ToggleGroup");
		bool o = obj.AnyTogglesOn();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAllTogglesOff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.ToggleGroup obj = (UnityEngine.UI.ToggleGroup)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.ToggleGroup");
		// Returns 0 since no result is pushed back to the script.
		obj.SetAllTogglesOff();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
