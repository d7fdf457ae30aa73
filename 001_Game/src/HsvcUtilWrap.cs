/*
 * Exposes two static helpers of HsvcUtil to Lua, plus a no-argument New and GetClassType, with
 * object as the parent type. Each wrapper converts Lua stack values to the C# parameter types,
 * forwards the call, and pushes a result when there is one.
 */
using System;
using LuaInterface;

public class HsvcUtilWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetMatrix", SetMatrix),
			new LuaMethod("RGB2HSV", RGB2HSV),
			new LuaMethod("New", _CreateHsvcUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "HsvcUtil", typeof(HsvcUtil), regs, fields, typeof(object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHsvcUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			HsvcUtil obj = new HsvcUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HsvcUtil.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(HsvcUtil);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMatrix(IntPtr L)
	{
		// Takes exactly six arguments: a Material at index 1, an integer at 2 and four floats at 3
		// to 6. Nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 6);
		UnityEngine.Material arg0 = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Material));
		// The cast truncates toward zero, so a Lua value of 2.7 arrives as 2 and -2.7 as -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		HsvcUtil.SetMatrix(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RGB2HSV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The three floats are passed in stack order, and the resulting Vector3 is pushed as a
		// single result.
		UnityEngine.Vector3 o = HsvcUtil.RGB2HSV(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
