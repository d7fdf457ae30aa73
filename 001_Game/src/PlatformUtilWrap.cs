/*
 * Exposes PlatformUtil to Lua as a library named PlatformUtil: Register builds the method and
 * field tables, and each static callback reads its arguments from the Lua stack and returns how
 * many values it pushed.
 */
using System;
using LuaInterface;

public class PlatformUtilWrap
{
	static Type classType = typeof(PlatformUtil);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreatePlatformUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("platform", get_platform, null),
		};

		LuaScriptMgr.RegisterLib(L, "PlatformUtil", typeof(PlatformUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlatformUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any other argument count raises a Lua error.
		if (count == 0)
		{
			PlatformUtil obj = new PlatformUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: PlatformUtil.New");
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_platform(IntPtr L)
	{
		// The cast to int means Lua receives a plain number.
		LuaScriptMgr.Push(L, (int)PlatformUtil.platform);
		return 1;
	}
}
