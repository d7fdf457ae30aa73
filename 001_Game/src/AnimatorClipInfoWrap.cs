/*
 * Registers the UnityEngine.AnimatorClipInfo struct for Lua with New and GetClassType, and with no
 * parent type.
 */
using System;
using LuaInterface;

public class AnimatorClipInfoWrap
{
	static Type classType = typeof(UnityEngine.AnimatorClipInfo);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAnimatorClipInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimatorClipInfo", typeof(UnityEngine.AnimatorClipInfo), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimatorClipInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.AnimatorClipInfo obj = new UnityEngine.AnimatorClipInfo();
			// As a value type, the default struct is pushed with PushValue rather than PushObject.
			// Calling New with any argument raises an error instead.
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AnimatorClipInfo.New");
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
