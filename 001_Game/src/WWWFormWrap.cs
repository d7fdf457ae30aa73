/*
 * Registers UnityEngine.WWWForm with Lua so scripts can create empty forms with New and get its
 * System.Type with GetClassType; no members of the form are bound.
 */
using System;
using LuaInterface;

public class WWWFormWrap
{
	static Type classType = typeof(UnityEngine.WWWForm);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_WWWForm),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.WWWForm", typeof(UnityEngine.WWWForm), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_WWWForm(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments creates a form; any other count raises a Lua error.
		if (count == 0)
		{
			UnityEngine.WWWForm obj = new UnityEngine.WWWForm();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.WWWForm.New");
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
