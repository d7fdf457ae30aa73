/*
 * Exposes UIBehaviour to Lua for identification and equality only. New always raises a Lua error,
 * GetClassType pushes the cached Type, and __eq compares two stack values. RegisterLib receives
 * MonoBehaviour as the base type and no fields.
 */
using System;
using LuaInterface;

public class UnityEngine_EventSystems_UIBehaviourWrap
{
	static Type classType = typeof(UnityEngine.EventSystems.UIBehaviour);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_EventSystems_UIBehaviour),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.EventSystems.UIBehaviour", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_EventSystems_UIBehaviour(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.EventSystems.UIBehaviour class does not have a constructor function");
		return 0;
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
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both values pass through as UnityEngine.Object, so a value of any other type becomes
		// null, and Unity's overloaded == also makes a destroyed object equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
