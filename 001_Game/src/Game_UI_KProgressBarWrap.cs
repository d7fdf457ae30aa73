/*
 * Exposes Game.UI.KProgressBar to Lua as "Game.UI.KProgressBar", with KContainer given as the base
 * type. It registers no methods beyond New, GetClassType and equality, and it registers two
 * read/write fields. Getters push the current property value. Setters take the receiver from slot
 * 1 and the new value from slot 3.
 */
using System;
using LuaInterface;
using Game.UI;

public class Game_UI_KProgressBarWrap
{
	private static Type classType = typeof(Game.UI.KProgressBar);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGame_UI_KProgressBar),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Percent", get_Percent, set_Percent),
			new LuaField("Value", get_Value, set_Value),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KProgressBar", typeof(Game.UI.KProgressBar), regs, fields, typeof(Game.UI.KContainer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_KProgressBar(IntPtr L)
	{
		// Lua cannot construct a KProgressBar; calling New only raises a Lua error.
		LuaDLL.luaL_error(L, "Game.UI.KProgressBar class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Percent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KProgressBar obj = (Game.UI.KProgressBar)o;

		// A null receiver raises a Lua error: a Lua table in slot 1 is reported as an unknown
		// member, and any other value as indexing a nil C# value.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Percent");
			else
				LuaDLL.luaL_error(L, "attempt to index Percent on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.Percent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KProgressBar obj = (Game.UI.KProgressBar)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Value");
			else
				LuaDLL.luaL_error(L, "attempt to index Value on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Percent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KProgressBar obj = (Game.UI.KProgressBar)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Percent");
			else
				LuaDLL.luaL_error(L, "attempt to index Percent on a nil(c#) value");
		}

		// Percent is an Int32, so the Lua number is truncated: 49.9 becomes 49 and -0.5 becomes 0.
		obj.Percent = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KProgressBar obj = (Game.UI.KProgressBar)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Value");
			else
				LuaDLL.luaL_error(L, "attempt to index Value on a nil(c#) value");
		}

		// Value is a Single, so the Lua double is narrowed to float precision instead of truncated
		// to an integer.
		obj.Value = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-UnityEngine.Object values become null through 'as', so two such values compare
		// equal; otherwise Unity's == operator decides.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
