/*
 * Gives Lua read-only access to Unity's frame clock. deltaTime and time are read on every access,
 * so each call reports the current frame's value. The class is used only through static members
 * here, so New always fails.
 */
using System;
using LuaInterface;

public class TimeWrap
{
	static Type classType = typeof(UnityEngine.Time);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Time),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("deltaTime", get_deltaTime, null),
			new LuaField("time", get_time, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Time", typeof(UnityEngine.Time), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Time(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Time class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_deltaTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.deltaTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Time.time);
		return 1;
	}
}
