/*
 * Exposes LoginUtil to Lua: Register builds a method table and an empty field table and passes
 * both to LuaScriptMgr.RegisterLib under the Lua name LoginUtil. Each callback reads its arguments
 * from the Lua stack, calls into LoginUtil, and returns the number of values it pushed back.
 */
using System;
using LuaInterface;

public class LoginUtilWrap
{
	static Type classType = typeof(LoginUtil);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RequestPHPData", RequestPHPData),
			new LuaMethod("New", _CreateLoginUtil),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "LoginUtil", typeof(LoginUtil), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLoginUtil(IntPtr L)
	{
		// Lua code cannot build a LoginUtil, so New only raises a Lua error.
		LuaDLL.luaL_error(L, "LoginUtil class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestPHPData(IntPtr L)
	{
		// Four slots are expected: the LoginUtil itself, then a string, a table and a function,
		// which are passed straight through. Nothing is pushed, so the call returns 0.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LoginUtil obj = (LoginUtil)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LoginUtil");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		obj.RequestPHPData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
