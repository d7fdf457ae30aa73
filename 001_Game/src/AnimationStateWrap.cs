/*
 * Registers UnityEngine.AnimationState for Lua with only New and GetClassType; no __eq is added,
 * and System.Object is passed as the parent type.
 */
using System;
using LuaInterface;

public class AnimationStateWrap
{
	static Type classType = typeof(UnityEngine.AnimationState);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAnimationState),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimationState", typeof(UnityEngine.AnimationState), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimationState(IntPtr L)
	{
		// Only a call with no arguments builds a fresh AnimationState; any argument raises a Lua
		// error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.AnimationState obj = new UnityEngine.AnimationState();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AnimationState.New");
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
