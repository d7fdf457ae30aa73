using System;
using LuaInterface;

/// <summary>
/// Lua binding for the static UnityEngine.Application: the platform, the target frame rate and the
/// persistent data folder.
/// </summary>
public class ApplicationWrap
{
	static Type classType = typeof(UnityEngine.Application);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateApplication),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("platform", get_platform, null),
			new LuaField("targetFrameRate", get_targetFrameRate, set_targetFrameRate),
			new LuaField("persistentDataPath", get_persistentDataPath, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Application", typeof(UnityEngine.Application), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateApplication(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Application class does not have a constructor function");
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
		LuaScriptMgr.Push(L, UnityEngine.Application.platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetFrameRate(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.targetFrameRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_persistentDataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Application.persistentDataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetFrameRate(IntPtr L)
	{
		// The value is in slot 3, after the class table and the key; a fraction is cut toward zero.
		UnityEngine.Application.targetFrameRate = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
