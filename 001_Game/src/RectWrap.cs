/*
 * Binds the UnityEngine.Rect struct into Lua with ValueType as its base. Scripts get only
 * GetClassType and a zero-argument New, and no position or size fields are registered.
 */
using System;
using LuaInterface;

public class RectWrap
{
	static Type classType = typeof(UnityEngine.Rect);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Rect),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Rect", typeof(UnityEngine.Rect), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Rect(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// The default Rect has x, y, width and height all 0 and is pushed by value.
			UnityEngine.Rect obj = new UnityEngine.Rect();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			// Reached for any nonzero argument count, for example New(0, 0, 10, 10).
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Rect.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
