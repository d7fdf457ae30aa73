using LuaInterface;

/// <summary>
/// Exposes UnityEngine.AnimationBlendMode values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class AnimationBlendModeWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Blend", GetBlend),
		new LuaMethod("Additive", GetAdditive),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimationBlendMode", typeof(UnityEngine.AnimationBlendMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBlend(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AnimationBlendMode.Blend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAdditive(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AnimationBlendMode.Additive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.AnimationBlendMode o = (UnityEngine.AnimationBlendMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
