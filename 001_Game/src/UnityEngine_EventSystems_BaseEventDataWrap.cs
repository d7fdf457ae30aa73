/*
 * Exposes BaseEventData to Lua with a zero-argument New and GetClassType over a plain object base.
 * It registers no fields and no __eq.
 */
using System;
using LuaInterface;

public class UnityEngine_EventSystems_BaseEventDataWrap
{
	static Type classType = typeof(UnityEngine.EventSystems.BaseEventData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_EventSystems_BaseEventData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Passes the cached classType rather than a fresh typeof; both name the same type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.BaseEventData", classType, regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_BaseEventData(IntPtr L)
	{
		// Only an empty argument list constructs; any argument is reported as invalid.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.EventSystems.BaseEventData obj = new UnityEngine.EventSystems.BaseEventData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.EventSystems.BaseEventData.New");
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
