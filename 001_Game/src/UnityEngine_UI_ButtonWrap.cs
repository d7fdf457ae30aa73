/*
 * Exposes the UI Button to Lua with a readable and writable onClick field and Unity-aware
 * equality. Register names Selectable as the base type. The onClick getter pushes the button's
 * event so scripts can work with it, and the setter replaces that event with a ButtonClickedEvent
 * taken from the assigned value.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ButtonWrap
{
	static Type classType = typeof(UnityEngine.UI.Button);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Button),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("onClick", get_onClick, set_onClick),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Button", classType, regs, fields, typeof(UnityEngine.UI.Selectable));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Button(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.UI.Button class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-null value of some other type makes this cast throw InvalidCastException.
		UnityEngine.UI.Button obj = (UnityEngine.UI.Button)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 gets the unknown-member message; any other value that yielded
			// no object, such as nil, gets the nil(c#) message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClick on a nil(c#) value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.onClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Button obj = (UnityEngine.UI.Button)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClick on a nil(c#) value");
			}
		}

		// The new value is read from slot 3, the right-hand side of btn.onClick = e, and
		// GetNetObject converts it to ButtonClickedEvent.
		obj.onClick = (UnityEngine.UI.Button.ButtonClickedEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.Button.ButtonClickedEvent));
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
