/*
 * Lets Lua create TextAsset objects, read their text and compare them. Register installs New,
 * GetClassType and __eq plus a read-only text field, and gives UnityEngine.Object as the base for
 * inherited members.
 */
using System;
using LuaInterface;

public class TextAssetWrap
{
	static Type classType = typeof(UnityEngine.TextAsset);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_TextAsset),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("text", get_text, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.TextAsset", typeof(UnityEngine.TextAsset), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_TextAsset(IntPtr L)
	{
		// lua_gettop counts the arguments; only a call with none builds an asset, and any other
		// count is reported as a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.TextAsset obj = new UnityEngine.TextAsset();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.TextAsset.New");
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
	static int get_text(IntPtr L)
	{
		// Slot 1 holds the Lua value being indexed. A null result covers both a nil value and a
		// plain Lua table, and lua_type tells them apart for the message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.TextAsset obj = (UnityEngine.TextAsset)o;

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
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns anything that is not a Unity object into null, and Unity's == treats
		// destroyed objects as null, so nil, a destroyed asset and a non-Unity value all compare
		// equal to one another.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
