/*
 * Exposes UnityEvent to Lua so that scripts can create events, subscribe to them and fire them.
 * AddListener turns the second Lua argument into a UnityAction, either by unwrapping a C# delegate
 * or by wrapping a Lua function in a closure, and adds it to the event. Invoke then runs every
 * listener, which calls back into Lua for the wrapped functions.
 */
using System;
using LuaInterface;

public class UnityEngine_Events_UnityEventWrap
{
	static Type classType = typeof(UnityEngine.Events.UnityEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddListener", AddListener),
			new LuaMethod("Invoke", Invoke),
			new LuaMethod("New", _CreateUnityEngine_Events_UnityEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Events.UnityEvent", classType, regs, fields, typeof(UnityEngine.Events.UnityEventBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Events_UnityEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.Events.UnityEvent obj = new UnityEngine.Events.UnityEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Events.UnityEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Takes self and one listener: a Lua function, or a delegate that exists on the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Events.UnityEvent obj = (UnityEngine.Events.UnityEvent)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.Events.UnityEvent");
		UnityEngine.Events.UnityAction arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a function, nil included, goes to GetNetObject for conversion
			// to UnityAction.
			arg0 = (UnityEngine.Events.UnityAction)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Events.UnityAction));
		}
		else
		{
			// The closure below captures this LuaFunction object, which lives as long as the event
			// keeps the listener.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Each Invoke calls the script function in protected mode, with no arguments.
			// A script error is thrown back to the caller of Invoke.
			arg0 = () =>
			{
				int top = func.BeginPCall();
				func.PCall(top, 0);
				func.EndPCall(top);
			};
		}

		// A fresh delegate is built on every call, so adding the same Lua function twice registers
		// two listeners and Invoke runs it twice.
		obj.AddListener(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Events.UnityEvent obj = (UnityEngine.Events.UnityEvent)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.Events.UnityEvent");
		obj.Invoke();
		return 0;
	}
}
