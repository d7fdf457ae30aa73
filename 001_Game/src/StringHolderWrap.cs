/*
 * Exposes the StringHolder asset type to Lua with ScriptableObject as its base: a zero-argument
 * New, GetClassType, __eq and one content field backed by get_content and set_content. Both
 * accessors take the target from stack index 1 and report a table target and a nil target as
 * different errors. Otherwise they convert between the C# string array and a Lua sequence.
 */
using System;
using LuaInterface;

public class StringHolderWrap
{
	static Type classType = typeof(StringHolder);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateStringHolder),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("content", get_content, set_content),
		};

		LuaScriptMgr.RegisterLib(L, "StringHolder", typeof(StringHolder), regs, fields, typeof(UnityEngine.ScriptableObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateStringHolder(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			StringHolder obj = new StringHolder();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: StringHolder.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_content(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a hard cast, not as, so a non-null value of another type throws
		// InvalidCastException instead of reaching the nil check.
		StringHolder obj = (StringHolder)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means a plain Lua table was indexed, so the error speaks of an
			// unknown member; anything else is reported as a nil C# object.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index content on a nil(c#) value");
			}
		}

		// The strings come as a Lua sequence (1..n), a copy: changing it leaves the asset as it is.
		LuaScriptMgr.PushArray(L, obj.content);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_content(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		StringHolder obj = (StringHolder)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index content on a nil(c#) value");
			}
		}

		// The value sits at index 3, after the target and the key, and is read as a string array
		// that replaces the whole content array.
		obj.content = LuaScriptMgr.GetArrayString(L, 3);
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
