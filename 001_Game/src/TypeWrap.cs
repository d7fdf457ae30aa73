/*
 * Registers System.Type with Lua under MemberInfo as base, adding only the type handle and a New
 * that always raises an error. A Type is never built from a script this way.
 */
using System;
using LuaInterface;

/// <summary>
/// The type of the values GetClassType returns.
/// </summary>
public class TypeWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateType),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Type", typeof(System.Type), regs, fields, typeof(System.Reflection.MemberInfo));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateType(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Type class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// GetClassType reads this field; as a static initializer it is set before any method runs,
	/// even though it comes last.
	/// </summary>
	static Type classType = typeof(System.Type);
}
