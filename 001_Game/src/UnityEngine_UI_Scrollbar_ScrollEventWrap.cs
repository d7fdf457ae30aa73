/*
 * Exposes Scrollbar.ScrollEvent to Lua with UnityEvent<float> as the parent type. New builds a new
 * event when called with no arguments, and there is no __eq.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_Scrollbar_ScrollEventWrap
{
	static Type classType = typeof(UnityEngine.UI.Scrollbar.ScrollEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Scrollbar_ScrollEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Scrollbar.ScrollEvent", classType, regs, fields, typeof(UnityEngine.Events.UnityEvent<float>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Scrollbar_ScrollEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// lua_gettop counts every argument, so ScrollEvent.New() succeeds, but
		// ScrollEvent.New(nil) still counts 1 and raises the error below.
		if (count == 0)
		{
			UnityEngine.UI.Scrollbar.ScrollEvent obj = new UnityEngine.UI.Scrollbar.ScrollEvent();
			// The new event belongs to no Scrollbar until a script assigns it to onValueChanged.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.Scrollbar.ScrollEvent.New");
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
