/*
 * Exposes Game.UI.KButtonStateBunch to Lua. It has a readable and writable string State, a New
 * that only raises an error, and an __eq handler so Lua's == compares the underlying Unity
 * objects. The State accessors handle a null self the same way as the IStateChangeable binding.
 */
using System;
using LuaInterface;

public class Game_UI_KButtonStateBunchWrap
{
	public Game_UI_KButtonStateBunchWrap()
	{}

	private static Type classType = typeof(Game.UI.KButtonStateBunch);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGame_UI_KButtonStateBunch),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("State", get_State, set_State),
		};

		// UnityEngine.EventSystems.UIBehaviour is passed as the base type argument, unlike the
		// null used for IStateChangeable.
		LuaScriptMgr.RegisterLib(L, "Game.UI.KButtonStateBunch", typeof(Game.UI.KButtonStateBunch), regs, fields, typeof(UnityEngine.EventSystems.UIBehaviour));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateGame_UI_KButtonStateBunch(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Game.UI.KButtonStateBunch class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L,classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_State(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KButtonStateBunch _this = (Game.UI.KButtonStateBunch)o;

		if(_this == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, _this.State);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_State(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KButtonStateBunch _this = (Game.UI.KButtonStateBunch)o;

		if(_this == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil(c#) value");
			}
		}

		// Reads the value from slot 3, after the object in slot 1 and the key in slot 2.
		_this.State = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		// Lua calls __eq with the two operands in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object, so two such
		// values compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == treats a destroyed object as null, so a destroyed bunch equals any
		// operand that also resolves to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
