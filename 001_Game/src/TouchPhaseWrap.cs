/*
 * Publishes Unity's TouchPhase enum to Lua as UnityEngine.TouchPhase, with one getter per phase
 * plus IntToEnum for turning a number back into a phase. Register must run per Lua state before
 * scripts use these names.
 */
using LuaInterface;

public class TouchPhaseWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Began", GetBegan),
		new LuaMethod("Moved", GetMoved),
		new LuaMethod("Stationary", GetStationary),
		new LuaMethod("Ended", GetEnded),
		new LuaMethod("Canceled", GetCanceled),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TouchPhase", typeof(UnityEngine.TouchPhase), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBegan(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Began);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMoved(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Moved);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStationary(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Stationary);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnded(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Ended);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanceled(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TouchPhase.Canceled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber gives 0 for a non-number, and the int cast truncates, so 3.7 becomes 3.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// No range check is made, so 9 yields a phase value with no name.
		UnityEngine.TouchPhase o = (UnityEngine.TouchPhase)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
