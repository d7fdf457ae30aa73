/*
 * Publishes the UnityEngine.PlayMode enum to Lua: each member name maps to a getter that pushes
 * that enum value, and IntToEnum turns a number back into a PlayMode. The enums table is built
 * once, statically, and passed to the four-argument RegisterLib overload.
 */
using LuaInterface;

public class PlayModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("StopSameLayer", GetStopSameLayer),
		new LuaMethod("StopAll", GetStopAll),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.PlayMode", typeof(UnityEngine.PlayMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStopSameLayer(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.PlayMode.StopSameLayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStopAll(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.PlayMode.StopAll);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber gives 0 for a non-numeric argument and the int cast truncates, so 1.9
		// becomes 1; the enum cast does not check that the value names a member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.PlayMode o = (UnityEngine.PlayMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
