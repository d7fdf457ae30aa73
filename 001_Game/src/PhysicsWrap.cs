/*
 * Registers UnityEngine.Physics with Lua as a library based on object, offering only GetClassType
 * and a New that always fails; no physics queries are bound.
 */
using System;
using LuaInterface;

public class PhysicsWrap
{
	static Type classType = typeof(UnityEngine.Physics);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Physics),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Physics", typeof(UnityEngine.Physics), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Physics(IntPtr L)
	{
		// Raised for every New call, so scripts never get a Physics instance from this table.
		LuaDLL.luaL_error(L, "UnityEngine.Physics class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
