/*
 * Registers Unity's Touch struct with Lua, with System.ValueType as base and no fields, so scripts
 * can only construct a default Touch or ask for its type.
 */
using System;
using LuaInterface;

public class TouchWrap
{
	static Type classType = typeof(UnityEngine.Touch);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_Touch),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Touch", typeof(UnityEngine.Touch), regs, fields, typeof(System.ValueType));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Touch(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// The parameterless struct constructor leaves every field at its default. PushValue is
			// used because Touch is a value type, unlike the PushObject calls for classes
			// elsewhere.
			UnityEngine.Touch obj = new UnityEngine.Touch();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Touch.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
