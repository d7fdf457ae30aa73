using LuaInterface;

/// <summary>
/// Exposes UnityEngine.AnimatorCullingMode values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class AnimatorCullingModeWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("AlwaysAnimate", GetAlwaysAnimate),
		new LuaMethod("CullUpdateTransforms", GetCullUpdateTransforms),
		new LuaMethod("CullCompletely", GetCullCompletely),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimatorCullingMode", typeof(UnityEngine.AnimatorCullingMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlwaysAnimate(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AnimatorCullingMode.AlwaysAnimate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCullUpdateTransforms(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AnimatorCullingMode.CullUpdateTransforms);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCullCompletely(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AnimatorCullingMode.CullCompletely);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.AnimatorCullingMode o = (UnityEngine.AnimatorCullingMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
