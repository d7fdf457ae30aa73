/*
 * Registers UnityEvent<Vector2> for Lua under the undotted name UnityEvent_Vector2, with
 * UnityEventBase as the parent type. It has no fields, its New always raises an error, and
 * GetClassType pushes the closed generic type.
 */
using System;
using LuaInterface;

public class UnityEvent_Vector2Wrap
{
	static Type classType = typeof(UnityEngine.Events.UnityEvent<UnityEngine.Vector2>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEvent_Vector2),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEvent_Vector2", classType, regs, fields, typeof(UnityEngine.Events.UnityEventBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEvent_Vector2(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEvent_Vector2 class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
