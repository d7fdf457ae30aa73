/*
 * Registers UnityEngine.PlayerPrefs with Lua with object as its base, but binds no storage calls:
 * only GetClassType and a New that always errors.
 */
using System;
using LuaInterface;

public class PlayerPrefsWrap
{
	static Type classType = typeof(UnityEngine.PlayerPrefs);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_PlayerPrefs),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.PlayerPrefs", typeof(UnityEngine.PlayerPrefs), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_PlayerPrefs(IntPtr L)
	{
		// New never yields an instance; it raises this error for any arguments.
		LuaDLL.luaL_error(L, "UnityEngine.PlayerPrefs class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
