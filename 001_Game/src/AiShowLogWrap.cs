/*
 * Lets Lua scripts reach an AiShowLog. Register adds a library named AiShowLog with a static Log
 * call, a New that always fails, GetClassType, an __eq metamethod and one read-write boolean
 * member. Each callback reads its arguments from the Lua stack, calls into AiShowLog and returns
 * the number of values it pushed.
 */
using System;
using LuaInterface;

public class AiShowLogWrap
{
	static Type classType = typeof(AiShowLog);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Log", Log),
			new LuaMethod("New", _CreateAiShowLog),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The inspector toggle keeps its own name; scripts index it as obj["打开AILOG调试"].
		LuaField[] fields = new LuaField[]
		{
			new LuaField("打开AILOG调试", get_打开AILOG调试, set_打开AILOG调试),
		};

		LuaScriptMgr.RegisterLib(L, "AiShowLog", typeof(AiShowLog), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAiShowLog(IntPtr L)
	{
		// New raises an error whatever it is given, so scripts only work with instances handed to
		// them.
		LuaDLL.luaL_error(L, "AiShowLog class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_打开AILOG调试(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The hard cast throws for a C# object of another type. Only a null result reaches the
		// checks below, where a Lua table in slot 1 is reported as an unknown member and anything
		// else as a nil value.
		AiShowLog obj = (AiShowLog)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name 打开AILOG调试");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index 打开AILOG调试 on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.打开AILOG调试);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_打开AILOG调试(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AiShowLog obj = (AiShowLog)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name 打开AILOG调试");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index 打开AILOG调试 on a nil(c#) value");
			}
		}

		// The new value is read from stack slot 3; slot 2 is not read.
		obj.打开AILOG调试 = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// AiShowLog.Log(msg, ...): the arguments after the message are passed on as they convert.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		// With count arguments, slots 2 to count fill objs. So Log("x", 5, true) gives count 3 and
		// an objs array of length 2.
		int count = LuaDLL.lua_gettop(L);

		if (count < 1)
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AiShowLog.Log");
			return 0;
		}

		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] objs = new object[count - 1];

		for (int i = 0; i < objs.Length; i++)
		{
			objs[i] = LuaScriptMgr.GetVarObject(L, i + 2);
		}

		AiShowLog.Log(arg0, objs);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unity's overloaded == decides the result, so a destroyed object equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
