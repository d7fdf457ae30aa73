/*
 * Exposes Texture2D to Lua with a zero-argument New, GetClassType and __eq, and names Texture as
 * its base so inherited members come from that binding. It has no fields of its own.
 */
using System;
using LuaInterface;

public class Texture2DWrap
{
	static Type classType = typeof(UnityEngine.Texture2D);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Texture2D),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Texture2D", typeof(UnityEngine.Texture2D), regs, fields, typeof(UnityEngine.Texture));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Texture2D(IntPtr L)
	{
		// Any argument at all, such as a width and height, is rejected with a Lua error; only a
		// bare New() constructs.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.Texture2D obj = new UnityEngine.Texture2D();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Texture2D.New");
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
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Equality goes through Unity's == operator, so a destroyed texture and nil compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
