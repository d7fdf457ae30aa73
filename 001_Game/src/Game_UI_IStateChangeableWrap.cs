/*
 * Exposes the Game.UI.IStateChangeable type to Lua with a readable and writable string State
 * property and no usable constructor. RegisterLib receives null as the base type argument.
 */
using System;
using LuaInterface;

public class Game_UI_IStateChangeableWrap
{
	public Game_UI_IStateChangeableWrap()
	{}

	private static Type classType = typeof(Game.UI.IStateChangeable);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGame_UI_IStateChangeable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("State", get_State, set_State),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.IStateChangeable", typeof(Game.UI.IStateChangeable), regs, fields, null);
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateGame_UI_IStateChangeable(IntPtr L)
	{
		// New exists only to raise this error, so Lua code cannot construct the type.
		LuaDLL.luaL_error(L, "Game.UI.IStateChangeable class does not have a constructor function");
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
		Game.UI.IStateChangeable _this = (Game.UI.IStateChangeable)o;

		// The getter and the setter share the same null handling. A Lua table in slot 1 gives an
		// unknown-member error, and any other value gives a nil-object error.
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
		Game.UI.IStateChangeable _this = (Game.UI.IStateChangeable)o;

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

		// The new value comes from slot 3. It follows the object in slot 1 and, as in Lua's
		// __newindex (table, key, value) order, the key in slot 2. The setter pushes nothing and
		// returns 0.
		_this.State = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
