/*
 * Exposes DOTween's RotateMode enum to Lua in the same shape as the Ease wrapper. There are four
 * named getters and IntToEnum, held in one static array that Register passes to RegisterLib under
 * DG.Tweening.RotateMode.
 */
using LuaInterface;

/// <summary>
/// DOTween's RotateMode values by name, and IntToEnum for a stored number.
/// </summary>
public class DG_Tweening_RotateModeWrap
{
	/// <summary>
	/// The keys are the Lua names. A member added to RotateMode needs both a getter and an entry
	/// here before scripts can reach it.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Fast", GetFast),
		new LuaMethod("FastBeyond360", GetFastBeyond360),
		new LuaMethod("WorldAxisAdd", GetWorldAxisAdd),
		new LuaMethod("LocalAxisAdd", GetLocalAxisAdd),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.RotateMode", typeof(DG.Tweening.RotateMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFast(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.RotateMode.Fast);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFastBeyond360(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.RotateMode.FastBeyond360);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorldAxisAdd(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.RotateMode.WorldAxisAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocalAxisAdd(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.RotateMode.LocalAxisAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// A fractional number is truncated, so 2.8 gives 2, and a non-number gives 0. An int
		// outside the named members is kept as an unnamed RotateMode value, because the enum cast
		// below does not check range.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		DG.Tweening.RotateMode o = (DG.Tweening.RotateMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
