/*
 * Registers LuaEnumType under that same name for Lua. Scripts can create an instance with no
 * arguments and get its System.Type.
 */
using System;
using LuaInterface;

public class LuaEnumTypeWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLuaEnumType),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "LuaEnumType", typeof(LuaEnumType), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaEnumType(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The parameterless constructor is the only one reachable here. Any argument count other
		// than zero leads to the error branch.
		if (count == 0)
		{
			LuaEnumType obj = new LuaEnumType();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LuaEnumType.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// GetClassType returns this same cached Type object on every call.
	/// </summary>
	static Type classType = typeof(LuaEnumType);
}
