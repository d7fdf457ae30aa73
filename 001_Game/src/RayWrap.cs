/*
 * Binds the UnityEngine.Ray struct to Lua with System.ValueType as its base. Only the
 * zero-argument New and GetClassType are registered, so a ray's origin and direction are not
 * reachable through this table.
 */
using System;
using LuaInterface;

public class RayWrap
{
	static Type classType = typeof(UnityEngine.Ray);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Ray),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Ray", typeof(UnityEngine.Ray), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Ray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// With no arguments the default struct is built with every field zero, then pushed by
			// value through PushValue rather than PushObject.
			UnityEngine.Ray obj = new UnityEngine.Ray();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than zero ends here; for example, New(origin, dir) fails.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Ray.New");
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
