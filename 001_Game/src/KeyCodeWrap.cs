/*
 * Builds a table of named getters, each pushing one KeyCode member, plus IntToEnum. Register
 * passes only that table, so this enum gets no New or GetClassType entry.
 */
using LuaInterface;

/// <summary>
/// Exposes UnityEngine.KeyCode values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class KeyCodeWrap
{
	/// <summary>
	/// The array is static, so it is built once, on first use of the class, and reused by every
	/// Register call. The name on the left is the name scripts index with.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("None", GetNone),
		new LuaMethod("Backspace", GetBackspace),
		new LuaMethod("Return", GetReturn),
		new LuaMethod("Escape", GetEscape),
		new LuaMethod("Space", GetSpace),
		new LuaMethod("Mouse0", GetMouse0),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		// RegisterLib is called here in its four-argument form, with only the method list and no
		// field list or base type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.KeyCode", typeof(UnityEngine.KeyCode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNone(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBackspace(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Backspace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReturn(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Return);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEscape(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Escape);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpace(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Space);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouse0(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Mouse0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.KeyCode o = (UnityEngine.KeyCode)arg0;
		// The value is pushed as a KeyCode even when no named member matches it.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
