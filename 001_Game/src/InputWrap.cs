/*
 * Registers UnityEngine.Input under its full name with System.Object as base type. Scripts can
 * only ask for its System.Type; New always fails.
 */
using System;
using LuaInterface;

public class InputWrap
{
	static Type classType = typeof(UnityEngine.Input);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateInput),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Input", typeof(UnityEngine.Input), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateInput(IntPtr L)
	{
		// Every call to New reaches this error, whatever arguments it gets.
		LuaDLL.luaL_error(L, "UnityEngine.Input class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
