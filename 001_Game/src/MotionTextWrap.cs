/*
 * Lets Lua scripts use MotionText components: generate them, read and replace their onHrefClick
 * handler, get their C# type and compare them for equality. Register must run before scripts use
 * the "MotionText" library, which it links to MonoBehaviour as its base. Each callback takes its
 * arguments from the Lua stack L and returns how many values it pushed back.
 */
using System;
using LuaInterface;

public class MotionTextWrap
{
	private static Type classType = typeof(MotionText);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Generate", Generate),
			new LuaMethod("New", _CreateMotionText),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("onHrefClick", get_onHrefClick, set_onHrefClick),
		};

		LuaScriptMgr.RegisterLib(L, "MotionText", typeof(MotionText), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMotionText(IntPtr L)
	{
		// Scripts cannot construct MotionText, so New always raises a Lua error; luaL_error does
		// not return.
		LuaDLL.luaL_error(L, "MotionText class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onHrefClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MotionText obj = (MotionText)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 is reported as a missing member; any other value is reported as
			// indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onHrefClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onHrefClick on a nil(c#) value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.onHrefClick);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onHrefClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MotionText obj = (MotionText)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onHrefClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onHrefClick on a nil(c#) value");
			}
		}

		// Field assignment passes the object, key and value in that order, so the new handler is
		// read from index 3.
		obj.onHrefClick = (HrefClickEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(HrefClickEvent));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Generate(IntPtr L)
	{
		// Exactly one argument, the MotionText itself, is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MotionText obj = (MotionText)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MotionText");
		obj.Generate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object equality makes a destroyed object equal null, and two values that are
		// not Unity objects both become null and compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
