/*
 * Registers System.String with Lua as a type table whose New always raises a Lua error and whose
 * GetClassType pushes typeof(string).
 */
using System;
using LuaInterface;

/// <summary>
/// Strings cross as Lua strings; this table only names the type.
/// </summary>
public class stringWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _Createstring),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.String", typeof(System.String), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createstring(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.String class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Declared after the methods that read it, but as a static initializer it is still set before
	/// any of them runs.
	/// </summary>
	static Type classType = typeof(System.String);
}
