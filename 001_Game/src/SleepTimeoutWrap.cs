/*
 * Binds UnityEngine.SleepTimeout to Lua with object as its base. It offers two value fields,
 * NeverSleep and SystemSetting, together with GetClassType and a New that always fails.
 */
using System;
using LuaInterface;

// SleepTimeout holds its values as int constants, so they are read-only fields here.
public class SleepTimeoutWrap
{
	static Type classType = typeof(UnityEngine.SleepTimeout);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_SleepTimeout),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("NeverSleep", get_NeverSleep, null),
			new LuaField("SystemSetting", get_SystemSetting, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.SleepTimeout", typeof(UnityEngine.SleepTimeout), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_SleepTimeout(IntPtr L)
	{
		// SleepTimeout is not constructed from Lua; this error is raised for every New call.
		LuaDLL.luaL_error(L, "UnityEngine.SleepTimeout class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeverSleep(IntPtr L)
	{
		// The getter takes nothing from the stack and pushes the int constant as its one result,
		// so the value is the same whichever object is indexed.
		LuaScriptMgr.Push(L, UnityEngine.SleepTimeout.NeverSleep);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemSetting(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.SleepTimeout.SystemSetting);
		return 1;
	}
}
