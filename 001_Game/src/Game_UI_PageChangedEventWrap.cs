/*
 * Exposes PageChangedEvent to Lua: Register hands three callbacks, with no fields, to
 * LuaScriptMgr.RegisterLib under the name Game.UI.PageChangedEvent, giving UnityEvent<int> as the
 * parent type. Each callback reads its arguments from the Lua stack and returns the number of
 * results it pushed back.
 */
using System;
using LuaInterface;

public class Game_UI_PageChangedEventWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddListener", AddListener),
			new LuaMethod("New", _CreateGame_UI_PageChangedEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.PageChangedEvent", typeof(Game.UI.PageChangedEvent), regs, fields, typeof(UnityEngine.Events.UnityEvent<int>));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_PageChangedEvent(IntPtr L)
	{
		// New accepts only an empty argument list; any argument count above zero raises a Lua
		// error instead of constructing an instance.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Game.UI.PageChangedEvent obj = new Game.UI.PageChangedEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Game.UI.PageChangedEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(Game.UI.PageChangedEvent);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Game.UI.PageChangedEvent obj = (Game.UI.PageChangedEvent)LuaScriptMgr.GetNetObjectSelf(L, 1, "Game.UI.PageChangedEvent");
		UnityEngine.Events.UnityAction<int> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// A second argument that is not a Lua function must already be a C# UnityAction<int>. A
		// Lua function is instead wrapped in a closure that pushes the page index as its one
		// argument, calls the function in protected mode and restores the stack top afterwards.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (UnityEngine.Events.UnityAction<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Events.UnityAction<int>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.AddListener(arg0);
		return 0;
	}
}
