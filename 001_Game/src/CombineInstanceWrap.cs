/*
 * Binds the UnityEngine.CombineInstance struct for Lua. New builds a default instance and
 * GetClassType hands back its Type; there are no fields and no base type.
 */
using System;
using LuaInterface;

public class CombineInstanceWrap
{
	static Type classType = typeof(UnityEngine.CombineInstance);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCombineInstance),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.CombineInstance", typeof(UnityEngine.CombineInstance), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCombineInstance(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the no-argument form exists, giving a struct with every member at its default; any
		// argument goes to the error branch.
		if (count == 0)
		{
			UnityEngine.CombineInstance obj = new UnityEngine.CombineInstance();
			// The struct goes out through PushValue, where the class wrappers use Push or
			// PushObject.
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.CombineInstance.New");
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
