/*
 * Lets Lua scripts read and write a UnityEngine.UI.Scrollbar's value, size and onValueChanged,
 * registered with Selectable as the parent type beside New, GetClassType and __eq. Each of the six
 * accessors takes the Scrollbar from slot 1 and raises a Lua error if it is null. It then pushes
 * the property or, for a setter, stores the value found in slot 3. The event accessors pair with
 * UnityEngine_UI_Scrollbar_ScrollEventWrap, whose New builds a ScrollEvent a script can assign
 * back here.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ScrollbarWrap
{
	static Type classType = typeof(UnityEngine.UI.Scrollbar);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Scrollbar),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("value", get_value, set_value),
			new LuaField("size", get_size, set_size),
			new LuaField("onValueChanged", get_onValueChanged, set_onValueChanged),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Scrollbar", classType, regs, fields, typeof(UnityEngine.UI.Selectable));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Scrollbar(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.UI.Scrollbar class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, so an object of another type throws InvalidCastException before
		// the null test.
		UnityEngine.UI.Scrollbar obj = (UnityEngine.UI.Scrollbar)o;

		// Scrollbar is a UnityEngine.Object, so a destroyed Scrollbar also fails this test through
		// Unity's overloaded ==.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// A plain Lua table in slot 1 means the name was looked up on a table, not on a
				// wrapped Scrollbar, hence the unknown-member message.
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Scrollbar obj = (UnityEngine.UI.Scrollbar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil(c#) value");
			}
		}

		// Lua numbers are doubles and this narrows them to float. Writing 0.1 stores 0.1f, so
		// reading value back gives about 0.100000001490116.
		obj.value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Scrollbar obj = (UnityEngine.UI.Scrollbar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index size on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Scrollbar obj = (UnityEngine.UI.Scrollbar)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index size on a nil(c#) value");
			}
		}

		// This is the same narrowing as for value: a size of 0.3 is kept as the nearest float,
		// about 0.300000011920929.
		obj.size = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onValueChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Scrollbar obj = (UnityEngine.UI.Scrollbar)o;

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

		// Uses PushObject, the same call the event wrappers' New uses for a freshly built event.
		LuaScriptMgr.PushObject(L, obj.onValueChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onValueChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.Scrollbar obj = (UnityEngine.UI.Scrollbar)o;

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

		// Assigning replaces the whole ScrollEvent on the Scrollbar. The cast throws
		// InvalidCastException if what GetNetObject returns is not a ScrollEvent.
		obj.onValueChanged = (UnityEngine.UI.Scrollbar.ScrollEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.Scrollbar.ScrollEvent));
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
