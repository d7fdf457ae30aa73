using System;
using LuaInterface;

public class UnityEvent_boolWrap
{
	static Type classType = typeof(UnityEngine.Events.UnityEvent<bool>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddListener", AddListener),
			new LuaMethod("Invoke", Invoke),
			new LuaMethod("New", _CreateUnityEvent_bool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEvent_bool", classType, regs, fields, typeof(UnityEngine.Events.UnityEventBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEvent_bool(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEvent_bool class does not have a constructor function");
		return 0;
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
		UnityEngine.Events.UnityEvent<bool> obj = (UnityEngine.Events.UnityEvent<bool>)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEvent_bool");
		UnityEngine.Events.UnityAction<bool> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UnityEngine.Events.UnityAction<bool>)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Events.UnityAction<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Each Invoke calls the script function in protected mode, with the value as its argument.
			// A script error is thrown back to the caller of Invoke.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Events.UnityEvent<bool> obj = (UnityEngine.Events.UnityEvent<bool>)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEvent_bool");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Invoke(arg0);
		return 0;
	}
}
