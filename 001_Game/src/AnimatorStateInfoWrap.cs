/*
 * Registers the UnityEngine.AnimatorStateInfo struct for Lua with New and GetClassType only,
 * passing null as the parent type.
 */
using System;
using LuaInterface;

public class AnimatorStateInfoWrap
{
	static Type classType = typeof(UnityEngine.AnimatorStateInfo);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAnimatorStateInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimatorStateInfo", typeof(UnityEngine.AnimatorStateInfo), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimatorStateInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.AnimatorStateInfo obj = new UnityEngine.AnimatorStateInfo();
			// The zero-argument case pushes a default-initialized struct by value through
			// PushValue; any other argument count is an error.
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AnimatorStateInfo.New");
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
