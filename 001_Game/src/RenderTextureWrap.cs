/*
 * Binds UnityEngine.RenderTexture into Lua with Texture as its base type, registering a
 * three-number New, GetClassType and __eq. Equality goes through Unity's object == rather than
 * Lua's own reference test.
 */
using System;
using LuaInterface;

// New(width, height, depth), the render texture's one constructor.
public class RenderTextureWrap
{
	static Type classType = typeof(UnityEngine.RenderTexture);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_RenderTexture),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.RenderTexture", typeof(UnityEngine.RenderTexture), regs, fields, typeof(UnityEngine.Texture));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_RenderTexture(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly three arguments are required, so New(256, 256) or a four-argument call falls
		// through to the error below.
		if (count == 3)
		{
			// GetNumber yields a double and the cast truncates it, so 256.9 becomes a width of
			// 256.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.RenderTexture obj = new UnityEngine.RenderTexture(arg0, arg1, arg2);
			// Pushed as an object reference, unlike the struct wrappers, which use PushValue.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.RenderTexture.New");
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
		// As in the other wrappers, a value that is not a UnityEngine.Object becomes null before
		// the comparison.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
