/*
 * Registers the IPointerEnterHandler interface with Lua under its full name and with no fields, so
 * scripts can obtain its System.Type through GetClassType. New exists only to raise a Lua error,
 * because an interface has no instance to create.
 */
using System;
using LuaInterface;

public class UnityEngine_EventSystems_IPointerEnterHandlerWrap
{
	static Type classType = typeof(UnityEngine.EventSystems.IPointerEnterHandler);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_EventSystems_IPointerEnterHandler),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// An interface is registered with no base type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.IPointerEnterHandler", classType, regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_IPointerEnterHandler(IntPtr L)
	{
		// Every call to New ends here, with or without arguments.
		LuaDLL.luaL_error(L, "UnityEngine.EventSystems.IPointerEnterHandler class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
