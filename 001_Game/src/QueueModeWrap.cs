/*
 * Exposes the UnityEngine.QueueMode enum to Lua: CompleteOthers and PlayNow are getters that push
 * those values, and IntToEnum maps numbers back to QueueMode. Register hands the static table to
 * RegisterLib.
 */
using LuaInterface;

public class QueueModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("CompleteOthers", GetCompleteOthers),
		new LuaMethod("PlayNow", GetPlayNow),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.QueueMode", typeof(UnityEngine.QueueMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCompleteOthers(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.QueueMode.CompleteOthers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayNow(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.QueueMode.PlayNow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Fractions truncate toward zero, so 0.7 gives 0, and a number with no matching member
		// still casts without error.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.QueueMode o = (UnityEngine.QueueMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
