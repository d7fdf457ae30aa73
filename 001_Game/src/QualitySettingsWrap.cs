/*
 * Makes UnityEngine.QualitySettings visible to Lua as a named library based on object, with no
 * fields or methods beyond GetClassType and a refusing New.
 */
using System;
using LuaInterface;

public class QualitySettingsWrap
{
	static Type classType = typeof(UnityEngine.QualitySettings);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_QualitySettings),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.QualitySettings", typeof(UnityEngine.QualitySettings), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_QualitySettings(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.QualitySettings class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type for QualitySettings, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
