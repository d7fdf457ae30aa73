/*
 * Registers System.Delegate for Lua with GetClassType only. Delegate is an abstract class, so New
 * just reports an error, and no delegate members are bound in this table.
 */
using System;
using LuaInterface;

public class DelegateWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateDelegate),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Delegate", typeof(System.Delegate), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDelegate(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Delegate class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(System.Delegate);
}
