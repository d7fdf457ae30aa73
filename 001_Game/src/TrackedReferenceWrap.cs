/*
 * Registers TrackedReference with Lua for type lookup only. New always raises an error, and there
 * are no fields or methods.
 */
using System;
using LuaInterface;

public class TrackedReferenceWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateTrackedReference),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.TrackedReference", typeof(UnityEngine.TrackedReference), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTrackedReference(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.TrackedReference class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This static initializer runs before any method of the class, so its place after the methods
	/// that read it does not matter.
	/// </summary>
	static Type classType = typeof(UnityEngine.TrackedReference);
}
