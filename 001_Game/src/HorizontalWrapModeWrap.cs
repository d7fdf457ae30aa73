using LuaInterface;

/// <summary>
/// Exposes UnityEngine.HorizontalWrapMode values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class HorizontalWrapModeWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Wrap", GetWrap),
		new LuaMethod("Overflow", GetOverflow),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.HorizontalWrapMode", typeof(UnityEngine.HorizontalWrapMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWrap(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.HorizontalWrapMode.Wrap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOverflow(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.HorizontalWrapMode.Overflow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.HorizontalWrapMode o = (UnityEngine.HorizontalWrapMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
