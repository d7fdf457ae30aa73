/*
 * Exposes UnityEngine.Screen to Lua with object as its base. It has no methods beyond GetClassType
 * and a failing New, plus width and height fields that each get a getter and a null setter.
 */
using System;
using LuaInterface;

public class ScreenWrap
{
	static Type classType = typeof(UnityEngine.Screen);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Screen),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("width", get_width, null),
			new LuaField("height", get_height, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Screen", typeof(UnityEngine.Screen), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Screen(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Screen class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_width(IntPtr L)
	{
		// Pushes the current width in pixels as an int.
		LuaScriptMgr.Push(L, UnityEngine.Screen.width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_height(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Screen.height);
		return 1;
	}
}
