/*
 * Registers the IEventSystemHandler interface with Lua under its full name and with no fields, so
 * scripts can obtain its System.Type through GetClassType. New exists only to raise a Lua error,
 * because an interface has no instance to create.
 */
using System;
using LuaInterface;

public class UnityEngine_EventSystems_IEventSystemHandlerWrap
{
	static Type classType = typeof(UnityEngine.EventSystems.IEventSystemHandler);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_EventSystems_IEventSystemHandler),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// An interface is registered with no base type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.IEventSystemHandler", classType, regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_IEventSystemHandler(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.EventSystems.IEventSystemHandler class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// One result, the cached Type, is left on the Lua stack.
		return 1;
	}
}
