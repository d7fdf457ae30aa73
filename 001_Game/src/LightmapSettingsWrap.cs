/*
 * Registers UnityEngine.LightmapSettings under its full name with System.Object as base type.
 * Scripts get GetClassType, and New always fails.
 */
using System;
using LuaInterface;

public class LightmapSettingsWrap
{
	static Type classType = typeof(UnityEngine.LightmapSettings);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLightmapSettings),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.LightmapSettings", typeof(UnityEngine.LightmapSettings), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLightmapSettings(IntPtr L)
	{
		// New raises this error for any arguments.
		LuaDLL.luaL_error(L, "UnityEngine.LightmapSettings class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
