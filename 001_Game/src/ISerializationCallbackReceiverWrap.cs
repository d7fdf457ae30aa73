/*
 * Exposes UnityEngine.ISerializationCallbackReceiver to Lua as a table that hands out its
 * System.Type and rejects construction.
 */
using System;
using LuaInterface;

public class ISerializationCallbackReceiverWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateISerializationCallbackReceiver),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The last argument is null where the class wrappers pass a base type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ISerializationCallbackReceiver", typeof(UnityEngine.ISerializationCallbackReceiver), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateISerializationCallbackReceiver(IntPtr L)
	{
		// New always raises an error, because an interface cannot be constructed from a script.
		LuaDLL.luaL_error(L, "UnityEngine.ISerializationCallbackReceiver class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(UnityEngine.ISerializationCallbackReceiver);
}
