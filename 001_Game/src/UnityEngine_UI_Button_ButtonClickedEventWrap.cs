/*
 * Lets Lua create instances of ButtonClickedEvent, the type that Button.onClick accepts. It is
 * registered with UnityEvent as the base type and has no members of its own. New succeeds only
 * with zero arguments.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_Button_ButtonClickedEventWrap
{
	static Type classType = typeof(UnityEngine.UI.Button.ButtonClickedEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_Button_ButtonClickedEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Button.ButtonClickedEvent", classType, regs, fields, typeof(UnityEngine.Events.UnityEvent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_Button_ButtonClickedEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With any argument, for example ButtonClickedEvent.New(nil), the count is 1 and the call
		// raises a Lua error instead.
		if (count == 0)
		{
			UnityEngine.UI.Button.ButtonClickedEvent obj = new UnityEngine.UI.Button.ButtonClickedEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.Button.ButtonClickedEvent.New");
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
