/*
 * Lets Lua scripts read and write the sprite and color of a UnityEngine.UI.Image, registered with
 * MaskableGraphic as the parent type; New is refused and __eq is added. Every accessor takes the
 * Image from stack slot 1 and raises a Lua error when it is missing. The message differs for a
 * plain Lua table and for anything else. Setters then read the new value from slot 3.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ImageWrap
{
	static Type classType = typeof(UnityEngine.UI.Image);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Image),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("sprite", get_sprite, set_sprite),
			new LuaField("color", get_color, set_color),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Image", classType, regs, fields, typeof(UnityEngine.UI.MaskableGraphic));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Image(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.UI.Image class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, so a non-Image object in slot 1 throws InvalidCastException here
		// instead of reaching the null branch below.
		UnityEngine.UI.Image obj = (UnityEngine.UI.Image)o;

		// Image derives from UnityEngine.Object, so this uses Unity's overloaded ==, which also
		// treats a destroyed Image as null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 is not a wrapped object, so the key is reported as an unknown
			// member name.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sprite");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sprite on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.sprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Image obj = (UnityEngine.UI.Image)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sprite");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sprite on a nil(c#) value");
			}
		}

		// Slot 2 is skipped. With the object in slot 1 and the value in slot 3, the stack matches
		// a Lua __newindex call of object, key, value.
		obj.sprite = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Image obj = (UnityEngine.UI.Image)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil(c#) value");
			}
		}

		// A table with r, g, b and a.
		LuaScriptMgr.Push(L, obj.color);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Image obj = (UnityEngine.UI.Image)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil(c#) value");
			}
		}

		// A table of r, g, b (and a, 1 when missing), or a Color.
		obj.color = LuaScriptMgr.GetColor(L, 3);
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
