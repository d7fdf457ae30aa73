/*
 * Binds UnityEngine.RaycastHit into Lua as a value type. Scripts can make an empty hit with New()
 * and fetch the Type with GetClassType, but no hit fields are registered.
 */
using System;
using LuaInterface;

public class RaycastHitWrap
{
	static Type classType = typeof(UnityEngine.RaycastHit);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_RaycastHit),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.RaycastHit", typeof(UnityEngine.RaycastHit), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_RaycastHit(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// The parameterless struct constructor gives a hit with every field zeroed, which is
			// then pushed as a value via PushValue.
			UnityEngine.RaycastHit obj = new UnityEngine.RaycastHit();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			// Passing even one argument to New reaches this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.RaycastHit.New");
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
