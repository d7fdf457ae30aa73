using LuaInterface;

/// <summary>
/// Exposes UnityEngine.CameraClearFlags values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class CameraClearFlagsWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Skybox", GetSkybox),
		new LuaMethod("SolidColor", GetSolidColor),
		new LuaMethod("Depth", GetDepth),
		new LuaMethod("Nothing", GetNothing),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.CameraClearFlags", typeof(UnityEngine.CameraClearFlags), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkybox(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.CameraClearFlags.Skybox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSolidColor(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.CameraClearFlags.SolidColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDepth(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.CameraClearFlags.Depth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNothing(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.CameraClearFlags.Nothing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.CameraClearFlags o = (UnityEngine.CameraClearFlags)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
