/*
 * Exposes FontData to Lua with three properties, font, fontSize and fontStyle, each backed by a
 * getter and a setter registered as a LuaField. Every accessor reads the FontData from stack slot
 * 1, raises a Lua error if none is there, and then reads or writes the member; setters take the
 * new value from slot 3. New builds a default FontData when called without arguments.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_FontDataWrap
{
	static Type classType = typeof(UnityEngine.UI.FontData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_FontData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("font", get_font, set_font),
			new LuaField("fontSize", get_fontSize, set_fontSize),
			new LuaField("fontStyle", get_fontStyle, set_fontStyle),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.FontData", classType, regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_FontData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// FontData.New() creates an instance; FontData.New(x) has a count of 1 and raises the
		// error below.
		if (count == 0)
		{
			UnityEngine.UI.FontData obj = new UnityEngine.UI.FontData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.FontData.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_font(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-null value that is not a FontData makes this cast throw InvalidCastException
		// before the checks below are reached.
		UnityEngine.UI.FontData obj = (UnityEngine.UI.FontData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 yields the unknown-member message; nil or another value with
			// no C# object behind it yields the nil(c#) message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name font");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index font on a nil(c#) value");
			}
		}

		// The null check above relies on luaL_error raising a Lua error and not returning, so obj
		// is non-null by this point.
		LuaScriptMgr.Push(L, obj.font);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.FontData obj = (UnityEngine.UI.FontData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fontSize on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.fontSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fontStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.FontData obj = (UnityEngine.UI.FontData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fontStyle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fontStyle on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.fontStyle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_font(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.FontData obj = (UnityEngine.UI.FontData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name font");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index font on a nil(c#) value");
			}
		}

		// GetUnityObject converts slot 3 with the Font type; slot 3 holds the assigned value in
		// all three setters.
		obj.font = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Font));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.FontData obj = (UnityEngine.UI.FontData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fontSize on a nil(c#) value");
			}
		}

		// The Lua number is cast to int, which truncates toward zero: 14.9 becomes 14 and -2.5
		// becomes -2.
		obj.fontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fontStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.FontData obj = (UnityEngine.UI.FontData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fontStyle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fontStyle on a nil(c#) value");
			}
		}

		// The enum value comes through GetNetObject with the FontStyle type, whereas fontSize is
		// read as a plain number.
		obj.fontStyle = (UnityEngine.FontStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.FontStyle));
		return 0;
	}
}
