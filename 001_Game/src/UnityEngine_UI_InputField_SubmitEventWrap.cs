/*
 * Exposes InputField.SubmitEvent to Lua with UnityEvent<string> as the parent type. Unlike the
 * component wrappers, New here really builds an instance, and no __eq is registered.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_InputField_SubmitEventWrap
{
	static Type classType = typeof(UnityEngine.UI.InputField.SubmitEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_InputField_SubmitEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.InputField.SubmitEvent", classType, regs, fields, typeof(UnityEngine.Events.UnityEvent<string>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_InputField_SubmitEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only an empty argument list is accepted. SubmitEvent.New() pushes a fresh event, while a
		// colon call SubmitEvent:New() passes the receiver as an argument, makes the count 1 and
		// raises the error below.
		if (count == 0)
		{
			UnityEngine.UI.InputField.SubmitEvent obj = new UnityEngine.UI.InputField.SubmitEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.InputField.SubmitEvent.New");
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
