/*
 * Routes script log calls to the Debugger class. Register binds Log, LogError, a refused New and
 * GetClassType. Each log call reads its arguments from the Lua stack, hands them over, and returns
 * 0 because nothing goes back to Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// The bridge's log helper for scripts: Debugger.Log(msg), Debugger.LogError(msg) and
/// Debugger.LogError(format, ...) with the arguments put in by string.Format.
/// </summary>
public class DebuggerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Log", Log),
			new LuaMethod("LogError", LogError),
			new LuaMethod("New", _CreateDebugger),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Debugger", typeof(Debugger), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDebugger(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Debugger class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		// The argument count is checked against 1 before the message string is read from slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Debugger.Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The argument count picks the overload: one gives the plain message, two or more the
		// format form, and zero an error.
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Debugger.LogError(arg0);
			return 0;
		}
		else if (count > 1)
		{
			// Every argument after the format is passed on as it converts (numbers as double).
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// There are count - 1 slots, one for each value after the format. For LogError("{0} of
			// {1}", 3, 5), count is 3, objs has length 2, and slot i reads stack index i + 2, so
			// it fills with 3 and 5.
			object[] objs = new object[count - 1];

			for (int i = 0; i < objs.Length; i++)
			{
				objs[i] = LuaScriptMgr.GetVarObject(L, i + 2);
			}

			Debugger.LogError(arg0, objs);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Debugger.LogError");
			return 0;
		}
	}

	static Type classType = typeof(Debugger);
}
