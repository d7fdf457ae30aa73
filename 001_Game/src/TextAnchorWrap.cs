/*
 * Publishes Unity's TextAnchor enum to Lua as the table UnityEngine.TextAnchor. Each entry in the
 * enums array pairs a Lua name with a callback that pushes one fixed anchor value, and IntToEnum
 * turns a number back into an anchor. Register must run once per Lua state before scripts read
 * these names. No instances or fields are involved, so the callbacks share nothing but the static
 * array.
 */
using LuaInterface;

public class TextAnchorWrap
{
	/// <summary>
	/// Name-to-callback table handed to RegisterLib; an anchor added here needs a matching getter
	/// below, and Lua sees only the names listed.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("UpperLeft", GetUpperLeft),
		new LuaMethod("UpperCenter", GetUpperCenter),
		new LuaMethod("UpperRight", GetUpperRight),
		new LuaMethod("MiddleLeft", GetMiddleLeft),
		new LuaMethod("MiddleCenter", GetMiddleCenter),
		new LuaMethod("MiddleRight", GetMiddleRight),
		new LuaMethod("LowerLeft", GetLowerLeft),
		new LuaMethod("LowerCenter", GetLowerCenter),
		new LuaMethod("LowerRight", GetLowerRight),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TextAnchor", typeof(UnityEngine.TextAnchor), enums);
	}

	/// <summary>
	/// Each getter ignores its arguments and returns 1, telling Lua that exactly one value, the
	/// anchor, was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpperLeft(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.UpperLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpperCenter(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.UpperCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpperRight(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.UpperRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMiddleLeft(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.MiddleLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMiddleCenter(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.MiddleCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMiddleRight(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.MiddleRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLowerLeft(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.LowerLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLowerCenter(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.LowerCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLowerRight(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.TextAnchor.LowerRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields a double (0 for a non-number), and the int cast truncates toward
		// zero, so 4.8 becomes 4.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The enum cast does no range check, so 42 yields an anchor value with no name rather than
		// an error.
		UnityEngine.TextAnchor o = (UnityEngine.TextAnchor)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
