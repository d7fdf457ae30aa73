/*
 * Lets Lua scripts create a Game.UI.KComponentEvent with New and get its System.Type with
 * GetClassType. Register must run on a Lua state before either call can be used, and it adds
 * nothing beyond these two entries.
 */
using System;
using LuaInterface;

/// <summary>
/// The event without arguments; AddListener and the other members of UnityEvent come from its
/// base class table.
/// </summary>
public class Game_UI_KComponentEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGame_UI_KComponentEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KComponentEvent", typeof(Game.UI.KComponentEvent), regs, fields, typeof(UnityEngine.Events.UnityEvent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_KComponentEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments creates an event. Any argument, even an explicit nil, is
		// counted by lua_gettop and leads to the error branch.
		if (count == 0)
		{
			Game.UI.KComponentEvent obj = new Game.UI.KComponentEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Game.UI.KComponentEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// GetClassType pushes this one cached Type on every call.
	/// </summary>
	static Type classType = typeof(Game.UI.KComponentEvent);
}
