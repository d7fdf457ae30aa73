/*
 * Gives Lua the UnityEventBase type with one instance method, RemoveAllListeners, alongside a New
 * that always fails and GetClassType. It is registered with object as the base type and no fields.
 */
using System;
using LuaInterface;

public class UnityEngine_Events_UnityEventBaseWrap
{
	static Type classType = typeof(UnityEngine.Events.UnityEventBase);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RemoveAllListeners", RemoveAllListeners),
			new LuaMethod("New", _CreateUnityEngine_Events_UnityEventBase),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Events.UnityEventBase", classType, regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Events_UnityEventBase(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Events.UnityEventBase class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllListeners(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is self, so the Lua call must use colon syntax, evt:RemoveAllListeners();
		// CheckArgsCount above demands exactly that one value.
		UnityEngine.Events.UnityEventBase obj = (UnityEngine.Events.UnityEventBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.Events.UnityEventBase");
		// Unity removes only the listeners added at runtime; listeners set up in the inspector
		// stay.
		obj.RemoveAllListeners();
		return 0;
	}
}
