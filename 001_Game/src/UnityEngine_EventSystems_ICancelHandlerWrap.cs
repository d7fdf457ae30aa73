/*
 * Registers the ICancelHandler interface with Lua under its full name and with no fields, so
 * scripts can obtain its System.Type through GetClassType. New exists only to raise a Lua error,
 * because an interface has no instance to create.
 */
using System;
using LuaInterface;

public class UnityEngine_EventSystems_ICancelHandlerWrap
{
	/// <summary>
	/// Initialized once, before first use, and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(UnityEngine.EventSystems.ICancelHandler);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_EventSystems_ICancelHandler),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// An interface is registered with no base type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.ICancelHandler", classType, regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_ICancelHandler(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.EventSystems.ICancelHandler class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
