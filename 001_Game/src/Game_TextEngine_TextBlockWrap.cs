/*
 * Exposes Game.TextEngine.TextBlock to Lua. Register builds a table of method callbacks and a
 * table of property getters, then hands both to LuaScriptMgr.RegisterLib under the type's full
 * name. Each callback reads its arguments from the Lua stack by slot number and calls the matching
 * TextBlock member. It then pushes any result and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class Game_TextEngine_TextBlockWrap
{
	public Game_TextEngine_TextBlockWrap()
	{}

	/// <summary>
	/// Set once when the class is loaded; GetClassType pushes this same Type on every call.
	/// </summary>
	private static Type classType = typeof(Game.TextEngine.TextBlock);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetFontColor", SetFontColor),
			new LuaMethod("show", show),
			new LuaMethod("New", _CreateGame_TextEngine_TextBlock),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field passes null as its setter, so Content, GraphicPattern and GameObject are
		// read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Content", get_Content, null),
			new LuaField("GraphicPattern", get_GraphicPattern, null),
			new LuaField("GameObject", get_GameObject, null),
		};

		LuaScriptMgr.RegisterLib(L, "Game.TextEngine.TextBlock", typeof(Game.TextEngine.TextBlock), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method so native Lua code can call it on ahead-of-time
	/// compiled platforms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateGame_TextEngine_TextBlock(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the four-argument form is accepted. For example, New(regex, 0.5, fontData, color)
		// reads slots 1 to 4, pushes one TextBlock and returns 1. Any other count raises a Lua
		// error.
		if (count == 4)
		{
			System.Text.RegularExpressions.Regex _regex = (System.Text.RegularExpressions.Regex)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Text.RegularExpressions.Regex));
			float _digitDivisScreenHeight = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.UI.FontData _fontData = (UnityEngine.UI.FontData)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.FontData));
			UnityEngine.Color _colorDefault = LuaScriptMgr.GetColor(L, 4);
			Game.TextEngine.TextBlock obj = new Game.TextEngine.TextBlock(_regex, _digitDivisScreenHeight, _fontData, _colorDefault);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Game.TextEngine.TextBlock.New");
		}

		// luaL_error does not return normally, so this line is a fallback for the compiler.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L,classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Content(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.TextEngine.TextBlock _this = (Game.TextEngine.TextBlock)o;

		// A null self is reported in two ways. A Lua table in slot 1 means the name is not a
		// member of that table; anything else means a nil or released C# object.
		if(_this == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Content on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, _this.Content);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GraphicPattern(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.TextEngine.TextBlock _this = (Game.TextEngine.TextBlock)o;

		if(_this == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GraphicPattern");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GraphicPattern on a nil(c#) value");
			}
		}

		LuaScriptMgr.PushObject(L, _this.GraphicPattern);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.TextEngine.TextBlock _this = (Game.TextEngine.TextBlock)o;

		if(_this == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GameObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GameObject on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, _this.GameObject);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetFontColor(IntPtr L)
	{
		// Two slots are required: the TextBlock as self, as in block:SetFontColor(c), and the
		// color. Nothing is pushed back, so the callback returns 0.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Game.TextEngine.TextBlock obj = (Game.TextEngine.TextBlock)LuaScriptMgr.GetNetObjectSelf(L, 1, "Game.TextEngine.TextBlock");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		obj.SetFontColor(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int show(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Game.TextEngine.TextBlock obj = (Game.TextEngine.TextBlock)LuaScriptMgr.GetNetObjectSelf(L, 1, "Game.TextEngine.TextBlock");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.show(arg0);
		return 0;
	}
}
