/*
 * Exposes LuaMonoBehaviour to Lua with GetLuaTable, a blocked constructor, GetClassType and an
 * __eq metamethod, plus a luaPath field served by a getter and setter pair. The field accessors
 * and methods read the target object from stack slot 1 and push at most one result.
 */
using System;
using LuaInterface;

public class LuaMonoBehaviourWrap
{
	static Type classType = typeof(LuaMonoBehaviour);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetLuaTable", GetLuaTable),
			new LuaMethod("New", _CreateLuaMonoBehaviour),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("luaPath", get_luaPath, set_luaPath),
		};

		LuaScriptMgr.RegisterLib(L, "LuaMonoBehaviour", typeof(LuaMonoBehaviour), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaMonoBehaviour(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LuaMonoBehaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaMonoBehaviour obj = (LuaMonoBehaviour)o;

		// A null here means slot 1 held no C# object. A plain Lua table is reported as an unknown
		// member, and anything else as indexing a nil C# value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaPath");
			else
				LuaDLL.luaL_error(L, "attempt to index luaPath on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.luaPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaMonoBehaviour obj = (LuaMonoBehaviour)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaPath");
			else
				LuaDLL.luaL_error(L, "attempt to index luaPath on a nil(c#) value");
		}

		// Slot 1 holds the object, and the assigned string is read from slot 3.
		obj.luaPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Only the object itself is expected, and its Lua table is pushed back as the single
		// result.
		LuaMonoBehaviour obj = (LuaMonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaMonoBehaviour");
		LuaInterface.LuaTable o = obj.GetLuaTable();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null.
		// UnityEngine.Object equality then decides the pushed boolean.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
