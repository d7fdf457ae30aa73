/*
 * Lets scripts create an empty UnityEngine.NavMeshPath with New and read its System.Type. No __eq
 * entry is registered for this type.
 */
using System;
using LuaInterface;

public class NavMeshPathWrap
{
	static Type classType = typeof(UnityEngine.NavMeshPath);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_NavMeshPath),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.NavMeshPath", typeof(UnityEngine.NavMeshPath), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_NavMeshPath(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a zero-argument call builds a path. Any other argument count takes the error
		// branch.
		if (count == 0)
		{
			UnityEngine.NavMeshPath obj = new UnityEngine.NavMeshPath();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.NavMeshPath.New");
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
