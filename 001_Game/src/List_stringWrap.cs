/*
 * Lets scripts create an empty System.Collections.Generic.List<string> through New and read its
 * closed generic System.Type.
 */
using System;
using LuaInterface;

/// <summary>
/// Registered under its key, as the UnityEvent_* wrappers are: scripts reach it as List_string.
/// </summary>
public class List_stringWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateList_string),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The Type passed is the closed List<string>, so List_string only describes lists of
		// strings.
		LuaScriptMgr.RegisterLib(L, "List_string", typeof(System.Collections.Generic.List<string>), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateList_string(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a bare call builds a list; it starts empty. Passing a capacity or an existing
		// collection raises the error below.
		if (count == 0)
		{
			System.Collections.Generic.List<string> obj = new System.Collections.Generic.List<string>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: List_string.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(System.Collections.Generic.List<string>);
}
