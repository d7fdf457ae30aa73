using LuaInterface;

/// <summary>
/// Exposes UnityEngine.BlendWeights values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class BlendWeightsWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("OneBone", GetOneBone),
		new LuaMethod("TwoBones", GetTwoBones),
		new LuaMethod("FourBones", GetFourBones),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.BlendWeights", typeof(UnityEngine.BlendWeights), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOneBone(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.BlendWeights.OneBone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTwoBones(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.BlendWeights.TwoBones);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFourBones(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.BlendWeights.FourBones);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.BlendWeights o = (UnityEngine.BlendWeights)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
