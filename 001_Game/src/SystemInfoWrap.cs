/*
 * Registers UnityEngine.SystemInfo with Lua with object as its base but binds no device queries,
 * only GetClassType and a New that always raises an error.
 */
using System;
using LuaInterface;

public class SystemInfoWrap
{
	static Type classType = typeof(UnityEngine.SystemInfo);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_SystemInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.SystemInfo", typeof(UnityEngine.SystemInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_SystemInfo(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.SystemInfo class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type rather than an instance, since SystemInfo has no Lua
		// constructor.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
