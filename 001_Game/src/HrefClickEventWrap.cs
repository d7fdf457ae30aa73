/*
 * Makes HrefClickEvent available to Lua under the same name, with UnityEvent<string> as its parent
 * type and no members of its own. New constructs an instance only when called with no arguments
 * and pushes it as one result; any argument raises a Lua error.
 */
using System;
using LuaInterface;

public class HrefClickEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateHrefClickEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "HrefClickEvent", typeof(HrefClickEvent), regs, fields, typeof(UnityEngine.Events.UnityEvent<string>));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHrefClickEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			HrefClickEvent obj = new HrefClickEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HrefClickEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(HrefClickEvent);
}
