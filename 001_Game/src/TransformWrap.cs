/*
 * Gives Lua a narrow view of Transform: the Find method, read-write position and parent, and
 * read-only childCount, with Component as base. Each getter and setter repeats the same owner
 * check on slot 1, raising one error for a plain table and another for a nil or destroyed
 * transform, before touching the member. Setters read the new value from slot 3. New always fails,
 * so scripts work on transforms that already exist.
 */
using System;
using LuaInterface;

public class TransformWrap
{
	static Type classType = typeof(UnityEngine.Transform);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Find", Find),
			new LuaMethod("New", _CreateUnityEngine_Transform),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("position", get_position, set_position),
			new LuaField("parent", get_parent, set_parent),
			new LuaField("childCount", get_childCount, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Transform", typeof(UnityEngine.Transform), regs, fields, typeof(UnityEngine.Component));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Transform(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Transform class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_position(IntPtr L)
	{
		// GetLuaObject gives null both for nil and for a table with no bound object; the type
		// check below picks the message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index position on a nil(c#) value");
			}
		}

		// position is in world space, not relative to the parent.
		LuaScriptMgr.Push(L, obj.position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parent on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.parent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_childCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name childCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index childCount on a nil(c#) value");
			}
		}

		// childCount counts direct children only, not grandchildren.
		LuaScriptMgr.Push(L, obj.childCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index position on a nil(c#) value");
			}
		}

		// GetVector3 reads the assigned value from slot 3, after the object and the key.
		obj.position = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parent on a nil(c#) value");
			}
		}

		// Unity's parent setter keeps the world position and adjusts the local values to match; a
		// null parent makes the transform a root.
		obj.parent = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		// Expects the colon form t:Find(name), so self sits in slot 1 and the name in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// A child name or a path "a/b"; nil when there is none.
		UnityEngine.Transform o = obj.Find(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A destroyed transform compares equal to nil here, because Unity's == operator treats
		// destroyed objects as null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
