/*
 * Exposes the UnityEngine.ICanvasRaycastFilter interface to Lua with no parent type, so a C#
 * object implementing it can be asked IsRaycastLocationValid from a script. New always fails,
 * since an interface has no constructor.
 */
using System;
using LuaInterface;

public class ICanvasRaycastFilterWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsRaycastLocationValid", IsRaycastLocationValid),
			new LuaMethod("New", _CreateICanvasRaycastFilter),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.ICanvasRaycastFilter", typeof(UnityEngine.ICanvasRaycastFilter), regs, fields, null);
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateICanvasRaycastFilter(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ICanvasRaycastFilter class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(UnityEngine.ICanvasRaycastFilter);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRaycastLocationValid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Expects three arguments: the implementing object at index 1, looked up by the name
		// ICanvasRaycastFilter, a Vector2 screen point at 2 and a Camera at 3. The boolean answer
		// is pushed as one result.
		UnityEngine.ICanvasRaycastFilter obj = (UnityEngine.ICanvasRaycastFilter)LuaScriptMgr.GetNetObjectSelf(L, 1, "ICanvasRaycastFilter");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		bool o = obj.IsRaycastLocationValid(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
