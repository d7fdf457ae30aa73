/// <summary>
/// Exposes UnityEngine.UI.IMaskable to Lua in the same way. Register passes RecalculateMasking,
/// GetClassType and a "New" that only raises an error, together with an empty field array, to
/// LuaScriptMgr.RegisterLib.
/// </summary>
public class UnityEngine_UI_IMaskableWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RecalculateMasking", RecalculateMasking),
			new LuaMethod("New", _CreateUnityEngine_UI_IMaskable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.IMaskable", typeof(UnityEngine.UI.IMaskable), regs, fields, null);
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityEngine_UI_IMaskable(System.IntPtr L)
	{
		LuaInterface.LuaDLL.luaL_error(L, "UnityEngine.UI.IMaskable class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	static System.Type classType = typeof(UnityEngine.UI.IMaskable);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RecalculateMasking(System.IntPtr L)
	{
		// Only the object itself is expected, so a call with one extra argument fails here before
		// RecalculateMasking runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.IMaskable obj = (UnityEngine.UI.IMaskable)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.UI.IMaskable");
		obj.RecalculateMasking();
		return 0;
	}
}
