/*
 * Registers UnityEngine.RenderSettings with Lua with object as its base. It exposes no settings,
 * only GetClassType and a New that always fails.
 */
using System;
using LuaInterface;

public class RenderSettingsWrap
{
	static Type classType = typeof(UnityEngine.RenderSettings);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_RenderSettings),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.RenderSettings", typeof(UnityEngine.RenderSettings), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_RenderSettings(IntPtr L)
	{
		// RenderSettings has no Lua constructor; this error is raised for any call.
		LuaDLL.luaL_error(L, "UnityEngine.RenderSettings class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Gives Lua the cached System.Type object for RenderSettings rather than any instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
