/*
 * Publishes the UnityEngine.RenderMode enum to Lua: ScreenSpaceOverlay, ScreenSpaceCamera and
 * WorldSpace are each a getter that pushes that value, and IntToEnum casts a number back. The
 * getters live in a static table that is built once and passed to RegisterLib by Register.
 */
using LuaInterface;

public class RenderModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("ScreenSpaceOverlay", GetScreenSpaceOverlay),
		new LuaMethod("ScreenSpaceCamera", GetScreenSpaceCamera),
		new LuaMethod("WorldSpace", GetWorldSpace),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.RenderMode", typeof(UnityEngine.RenderMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScreenSpaceOverlay(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.RenderMode.ScreenSpaceOverlay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScreenSpaceCamera(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.RenderMode.ScreenSpaceCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorldSpace(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.RenderMode.WorldSpace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// A non-number argument reads as 0 and fractions truncate, so 2.5 becomes 2; out-of-range
		// numbers still cast without any check.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.RenderMode o = (UnityEngine.RenderMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
