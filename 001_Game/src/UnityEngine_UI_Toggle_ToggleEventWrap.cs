/*
 * Exposes Toggle.ToggleEvent to Lua with UnityEvent<bool> as the parent type. New builds a new
 * event, and unlike the component wrappers there is no __eq.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_Toggle_ToggleEventWrap
{
	static Type classType = typeof(UnityEngine.UI.Toggle.ToggleEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Toggle_ToggleEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Toggle.ToggleEvent", classType, regs, fields, typeof(UnityEngine.Events.UnityEvent<bool>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Toggle_ToggleEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Called with a dot and no arguments, ToggleEvent.New() succeeds. ToggleEvent:New() passes
		// the receiver as one argument and reaches the error below.
		if (count == 0)
		{
			UnityEngine.UI.Toggle.ToggleEvent obj = new UnityEngine.UI.Toggle.ToggleEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.Toggle.ToggleEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
