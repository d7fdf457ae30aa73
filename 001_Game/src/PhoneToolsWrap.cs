/*
 * Exposes PhoneTools to Lua as a table named PhoneTools with three callbacks; each reads its
 * arguments from the Lua stack and returns how many results it pushed.
 */
using System;
using LuaInterface;

public class PhoneToolsWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDeviceInfo", GetDeviceInfo),
			new LuaMethod("New", _CreatePhoneTools),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "PhoneTools", typeof(PhoneTools), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePhoneTools(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only zero arguments; any other count raises a Lua error.
		if (count == 0)
		{
			PhoneTools obj = new PhoneTools();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: PhoneTools.New");
		return 0;
	}

	static Type classType = typeof(PhoneTools);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDeviceInfo(IntPtr L)
	{
		// Exactly one Lua function argument is required; it is passed to PhoneTools.GetDeviceInfo,
		// and nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		PhoneTools.GetDeviceInfo(arg0);
		return 0;
	}
}
