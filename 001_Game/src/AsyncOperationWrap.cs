/*
 * Registers UnityEngine.AsyncOperation for Lua with New and GetClassType, with YieldInstruction as
 * the parent type and no __eq.
 */
using System;
using LuaInterface;

public class AsyncOperationWrap
{
	static Type classType = typeof(UnityEngine.AsyncOperation);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAsyncOperation),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.AsyncOperation", typeof(UnityEngine.AsyncOperation), regs, fields, typeof(UnityEngine.YieldInstruction));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAsyncOperation(IntPtr L)
	{
		// Only a zero-argument call constructs and pushes an AsyncOperation; any other argument
		// count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.AsyncOperation obj = new UnityEngine.AsyncOperation();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AsyncOperation.New");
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
