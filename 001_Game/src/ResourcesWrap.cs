/*
 * Exposes UnityEngine.Resources to Lua with object as its base. It binds the single-string Load
 * overload alongside GetClassType and a New that always errors.
 */
using System;
using LuaInterface;

public class ResourcesWrap
{
	static Type classType = typeof(UnityEngine.Resources);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Load", Load),
			new LuaMethod("New", _CreateUnityEngine_Resources),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Resources", typeof(UnityEngine.Resources), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Resources(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Resources class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		// Allows only one argument, which rules out a second, type argument to Load.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The path is read as a Lua string and passed on unchanged; Unity takes it relative to a
		// Resources folder and without a file extension.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Nil when nothing in the Resources folder has that path.
		UnityEngine.Object o = UnityEngine.Resources.Load(arg0);
		// The loaded asset is pushed as a UnityEngine.Object and is not cast to a narrower type.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
