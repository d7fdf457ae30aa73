/*
 * Lets Lua scripts read and set a UnityEngine.UI.Toggle's isOn and onValueChanged, registered with
 * Selectable as the parent type beside New, GetClassType and __eq. Each accessor takes the Toggle
 * from slot 1 and raises a Lua error if it is null, choosing the message by whether slot 1 is a
 * plain table. Getters push one result; setters read slot 3 and push nothing. A ToggleEvent to
 * assign through onValueChanged can be built from Lua through
 * UnityEngine_UI_Toggle_ToggleEventWrap.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ToggleWrap
{
	static Type classType = typeof(UnityEngine.UI.Toggle);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Toggle),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("isOn", get_isOn, set_isOn),
			new LuaField("onValueChanged", get_onValueChanged, set_onValueChanged),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Toggle", classType, regs, fields, typeof(UnityEngine.UI.Selectable));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Toggle(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.UI.Toggle class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, so any other object type in slot 1 throws InvalidCastException
		// before the null check.
		UnityEngine.UI.Toggle obj = (UnityEngine.UI.Toggle)o;

		// Toggle is a UnityEngine.Object, so Unity's == also treats a destroyed Toggle as null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOn on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.isOn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Toggle obj = (UnityEngine.UI.Toggle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOn on a nil(c#) value");
			}
		}

		// Goes through the property, so onValueChanged and the group react as to a click.
		obj.isOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onValueChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Toggle obj = (UnityEngine.UI.Toggle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onValueChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onValueChanged on a nil(c#) value");
			}
		}

		// The ToggleEvent returned by the property is handed to PushObject, as the ToggleEvent
		// wrapper's New does with a new event.
		LuaScriptMgr.PushObject(L, obj.onValueChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onValueChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Toggle obj = (UnityEngine.UI.Toggle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onValueChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onValueChanged on a nil(c#) value");
			}
		}

		// Replaces the event object on the Toggle. The cast throws InvalidCastException if
		// GetNetObject returns something that is not a ToggleEvent.
		obj.onValueChanged = (UnityEngine.UI.Toggle.ToggleEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.Toggle.ToggleEvent));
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
