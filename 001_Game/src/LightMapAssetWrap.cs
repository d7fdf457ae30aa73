/*
 * Binds LightMapAsset to Lua with New, GetClassType and __eq, plus the read/write fields
 * lightMapFar and lightMapNear, and uses ScriptableObject as the base type. The four field
 * accessors share one shape. Each fetches the target object from stack slot 1 and raises a Lua
 * error if it is missing. It then either pushes the Texture2D array to Lua or replaces it with an
 * array read from slot 3.
 */
using LuaInterface;

public class LightMapAssetWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("New", _CreateLightMapAsset),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("lightMapFar", get_lightMapFar, set_lightMapFar),
			new LuaField("lightMapNear", get_lightMapNear, set_lightMapNear),
		};

		LuaScriptMgr.RegisterLib(L, "LightMapAsset", typeof(LightMapAsset), regs, fields, typeof(UnityEngine.ScriptableObject));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLightMapAsset(System.IntPtr L)
	{
		// New accepts only a call with no arguments; for example, LightMapAsset.New(x) leaves a
		// stack count of 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LightMapAsset obj = new LightMapAsset();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LightMapAsset.New");
		return 0;
	}

    static System.Type classType = typeof(LightMapAsset);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lightMapFar(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LightMapAsset obj = (LightMapAsset)o;

		// A missing object is reported in one of two ways: a Lua table at slot 1 gets the
		// unknown-member message, and anything else gets the nil C# value message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lightMapFar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lightMapFar on a nil(c#) value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.lightMapFar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lightMapNear(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LightMapAsset obj = (LightMapAsset)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lightMapNear");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lightMapNear on a nil(c#) value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.lightMapNear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lightMapFar(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LightMapAsset obj = (LightMapAsset)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lightMapFar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lightMapFar on a nil(c#) value");
			}
		}

		// The whole array is replaced with one converted from the Lua value at slot 3; existing
		// elements are not merged with it.
		obj.lightMapFar = LuaScriptMgr.GetArrayObject<UnityEngine.Texture2D>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lightMapNear(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LightMapAsset obj = (LightMapAsset)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lightMapNear");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lightMapNear on a nil(c#) value");
			}
		}

		obj.lightMapNear = LuaScriptMgr.GetArrayObject<UnityEngine.Texture2D>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Arguments that are not a UnityEngine.Object become null here, so Unity's == treats two
		// such values as equal; a destroyed Unity object also compares equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
