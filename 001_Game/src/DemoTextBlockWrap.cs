/*
 * Exposes DemoTextBlock to Lua scripts. Register builds a table of callbacks and field accessors
 * and hands it to LuaScriptMgr; each Lua access then lands in one of the static callbacks below.
 * Each callback reads its arguments from the Lua stack, works on DemoTextBlock, pushes any result
 * and returns how many values it pushed. The three pattern fields are static, so a Lua assignment
 * changes them for every instance, while onClickLink belongs to the instance found at stack slot
 * 1.
 */
using System;
using LuaInterface;
using Game.TextEngine;


public class DemoTextBlockWrap
{
	static Type classType = typeof(DemoTextBlock);

	public DemoTextBlockWrap() {}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateDemoTextBlock),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. The three patterns are static Regex fields, and
		// onClickLink is read and written on one instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GRAPHIC_PATTERN", get_GRAPHIC_PATTERN, set_GRAPHIC_PATTERN),
			new LuaField("EMOJI_PATTERN", get_EMOJI_PATTERN, set_EMOJI_PATTERN),
			new LuaField("LINK_PATTERN", get_LINK_PATTERN, set_LINK_PATTERN),
			new LuaField("onClickLink", get_onClickLink, set_onClickLink),
		};

		// TextBlock is passed as the base type of the registered DemoTextBlock library.
		LuaScriptMgr.RegisterLib(L, "DemoTextBlock", typeof(DemoTextBlock), regs, fields, typeof(TextBlock));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDemoTextBlock(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the three-argument form (number, FontData, Color) builds an object. For example,
		// DemoTextBlock.New(12, fontData, color) pushes one new instance and returns 1, while any
		// other count reaches the error below.
		if (count == 3)
		{
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.UI.FontData arg1 = (UnityEngine.UI.FontData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.FontData));
			UnityEngine.Color arg2 = LuaScriptMgr.GetColor(L, 3);
			DemoTextBlock obj = new DemoTextBlock(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: DemoTextBlock.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GRAPHIC_PATTERN(IntPtr L)
	{	
		// The new value is read from stack slot 3; slots 1 and 2 are not read here.
		DemoTextBlock.GRAPHIC_PATTERN = (System.Text.RegularExpressions.Regex)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Text.RegularExpressions.Regex));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GRAPHIC_PATTERN(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, DemoTextBlock.GRAPHIC_PATTERN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EMOJI_PATTERN(IntPtr L)
	{	
		DemoTextBlock.EMOJI_PATTERN = (System.Text.RegularExpressions.Regex)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Text.RegularExpressions.Regex));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EMOJI_PATTERN(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, DemoTextBlock.EMOJI_PATTERN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LINK_PATTERN(IntPtr L)
	{	
		DemoTextBlock.LINK_PATTERN = (System.Text.RegularExpressions.Regex)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Text.RegularExpressions.Regex));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LINK_PATTERN(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, DemoTextBlock.LINK_PATTERN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onClickLink(IntPtr L)
	{
		// A null result is told apart by its Lua type, so a plain table gets an unknown-member
		// error and anything else gets a nil-value error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DemoTextBlock obj = (DemoTextBlock)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClickLink");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClickLink on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.onClickLink);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onClickLink(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DemoTextBlock obj = (DemoTextBlock)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClickLink");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClickLink on a nil(c#) value");
			}
		}

		// A value that is not a Lua function is cast to an existing LinkClickEvtDelegate; a Lua
		// function is wrapped in a delegate instead.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.onClickLink = (DemoTextBlock.LinkClickEvtDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(DemoTextBlock.LinkClickEvtDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper pushes param0 as the one argument and calls the Lua function in
			// protected mode. It sits between BeginPCall and EndPCall so the stack top saved in
			// top is used for the call.
			obj.onClickLink = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}
}
