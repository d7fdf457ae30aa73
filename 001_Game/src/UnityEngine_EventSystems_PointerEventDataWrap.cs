/*
 * Lets Lua create and identify PointerEventData objects. Register names BaseEventData as the base
 * type. New builds an instance only when called with no arguments and pushes it as a wrapped C#
 * object, and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

public class UnityEngine_EventSystems_PointerEventDataWrap
{
	static Type classType = typeof(UnityEngine.EventSystems.PointerEventData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_EventSystems_PointerEventData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.PointerEventData", classType, regs, fields, typeof(UnityEngine.EventSystems.BaseEventData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_PointerEventData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// lua_gettop counts the arguments: New() gives 0 and succeeds, while New(x) gives 1 and
		// raises the error below.
		if (count == 0)
		{
			UnityEngine.EventSystems.PointerEventData obj = new UnityEngine.EventSystems.PointerEventData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.EventSystems.PointerEventData.New");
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
