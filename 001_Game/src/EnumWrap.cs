/*
 * Registers System.Enum for Lua with ValueType passed as its base type. Enum is abstract, so New
 * only reports an error, and GetClassType hands back typeof(System.Enum).
 */
using System;
using LuaInterface;

public class EnumWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateEnum),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Enum", typeof(System.Enum), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEnum(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Enum class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(System.Enum);
}
