/*
 * Exposes Game.UI.KButtonState to Lua as four read-only string constants and a parameterless New.
 * Each getter pushes a literal instead of reading a KButtonState member, so Lua always sees
 * "normal", "over", "down" and "disable".
 */
using System;
using LuaInterface;

public class Game_UI_KButtonStateWrap
{
	public Game_UI_KButtonStateWrap()
	{}

	private static Type classType = typeof(Game.UI.KButtonState);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGame_UI_KButtonState),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All four setters are null, so Lua cannot reassign these names.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("NORMAL", get_NORMAL, null),
			new LuaField("OVER", get_OVER, null),
			new LuaField("DOWN", get_DOWN, null),
			new LuaField("DISABLE", get_DISABLE, null),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KButtonState", typeof(Game.UI.KButtonState), regs, fields, null);
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateGame_UI_KButtonState(IntPtr L)
	{
		// Any argument count other than zero is rejected. PushValue pushes a default-constructed
		// KButtonState, and 1 is returned.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.PushValue(L, new Game.UI.KButtonState());
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L,classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_NORMAL(IntPtr L)
	{
		// This literal is what Lua receives for NORMAL, whatever the C# type defines.
		LuaScriptMgr.Push(L, "normal");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, "over");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DOWN(IntPtr L)
	{
		LuaScriptMgr.Push(L, "down");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DISABLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, "disable");
		return 1;
	}
}
