/*
 * Registers the System.Collections.IEnumerator table for Lua with no base type. Scripts can get
 * its System.Type this way but cannot construct one.
 */
using System;
using LuaInterface;

public class IEnumeratorWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateIEnumerator),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Collections.IEnumerator", typeof(System.Collections.IEnumerator), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIEnumerator(IntPtr L)
	{
		// An interface has no instances to create, so New always raises a Lua error. luaL_error
		// does not return, so the return 0 after it is only there for the C# compiler.
		LuaDLL.luaL_error(L, "System.Collections.IEnumerator class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(System.Collections.IEnumerator);
}
