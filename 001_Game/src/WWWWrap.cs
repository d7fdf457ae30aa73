/*
 * Binds UnityEngine.WWW to Lua: New wraps the constructor that takes a URL, and bytes, text and
 * error are exposed as fields. Each getter takes the WWW userdata at stack index 1 and reports a
 * bad receiver as a Lua error. Otherwise each getter pushes exactly one value.
 */
using System;
using LuaInterface;

// New(url) starts the download; bytes come as a sequence of numbers, error is nil on success.
public class WWWWrap
{
	static Type classType = typeof(UnityEngine.WWW);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_WWW),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All three fields pass null as the setter, so only reading is bound from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("bytes", get_bytes, null),
			new LuaField("text", get_text, null),
			new LuaField("error", get_error, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.WWW", typeof(UnityEngine.WWW), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_WWW(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly one argument is accepted and read as a string; zero, two or more arguments raise
		// a Lua error.
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.WWW obj = new UnityEngine.WWW(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.WWW.New");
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
	static int get_bytes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.WWW obj = (UnityEngine.WWW)o;

		// A null receiver is reported by its Lua type: a table at index 1 gives the unknown-member
		// error, and anything else gives the nil-value error.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bytes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bytes on a nil(c#) value");
			}
		}

		// luaL_error raises a Lua error and does not return, so this line is reached only with a
		// non-null obj.
		LuaScriptMgr.PushArray(L, obj.bytes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.WWW obj = (UnityEngine.WWW)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index text on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_error(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.WWW obj = (UnityEngine.WWW)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name error");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index error on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.error);
		return 1;
	}
}
