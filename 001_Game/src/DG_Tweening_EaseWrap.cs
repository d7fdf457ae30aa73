/*
 * Exposes DOTween's Ease enum to Lua as a table of named getters. Register hands the static enums
 * array to RegisterLib under DG.Tweening.Ease, each entry's function pushes one fixed Ease member,
 * and IntToEnum turns a Lua number back into an Ease. The getters read nothing from the stack, so
 * a script gets the same value however it calls them. Unlike the class wrappers, there is no New,
 * no GetClassType and no field list.
 */
using LuaInterface;

/// <summary>
/// DOTween's Ease values by name, and IntToEnum for a stored number.
/// </summary>
public class DG_Tweening_EaseWrap
{
	/// <summary>
	/// Built once at type initialization and reused by every Register call. Each string is the Lua
	/// key and must be paired with its own getter: a mismatched pair would hand out the wrong curve
	/// under that name.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Unset", GetUnset),
		new LuaMethod("Linear", GetLinear),
		new LuaMethod("InSine", GetInSine),
		new LuaMethod("OutSine", GetOutSine),
		new LuaMethod("InOutSine", GetInOutSine),
		new LuaMethod("InQuad", GetInQuad),
		new LuaMethod("OutQuad", GetOutQuad),
		new LuaMethod("InOutQuad", GetInOutQuad),
		new LuaMethod("InCubic", GetInCubic),
		new LuaMethod("OutCubic", GetOutCubic),
		new LuaMethod("InOutCubic", GetInOutCubic),
		new LuaMethod("InQuart", GetInQuart),
		new LuaMethod("OutQuart", GetOutQuart),
		new LuaMethod("InOutQuart", GetInOutQuart),
		new LuaMethod("InQuint", GetInQuint),
		new LuaMethod("OutQuint", GetOutQuint),
		new LuaMethod("InOutQuint", GetInOutQuint),
		new LuaMethod("InExpo", GetInExpo),
		new LuaMethod("OutExpo", GetOutExpo),
		new LuaMethod("InOutExpo", GetInOutExpo),
		new LuaMethod("InCirc", GetInCirc),
		new LuaMethod("OutCirc", GetOutCirc),
		new LuaMethod("InOutCirc", GetInOutCirc),
		new LuaMethod("InElastic", GetInElastic),
		new LuaMethod("OutElastic", GetOutElastic),
		new LuaMethod("InOutElastic", GetInOutElastic),
		new LuaMethod("InBack", GetInBack),
		new LuaMethod("OutBack", GetOutBack),
		new LuaMethod("InOutBack", GetInOutBack),
		new LuaMethod("InBounce", GetInBounce),
		new LuaMethod("OutBounce", GetOutBounce),
		new LuaMethod("InOutBounce", GetInOutBounce),
		new LuaMethod("Flash", GetFlash),
		new LuaMethod("InFlash", GetInFlash),
		new LuaMethod("OutFlash", GetOutFlash),
		new LuaMethod("InOutFlash", GetInOutFlash),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	/// <summary>
	/// Uses the four-argument RegisterLib form, without the field array or the base type that the
	/// class wrappers pass.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.Ease", typeof(DG.Tweening.Ease), enums);
	}

	/// <summary>
	/// Each getter returns 1, telling Lua that one value, the pushed Ease, is the whole result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnset(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.Unset);
		return 1;
	}

	/// <summary>
	/// To make another Ease member reachable, add both a getter like this and an entry in enums;
	/// the getters are private, and enums is the only place that refers to them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLinear(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.Linear);
		return 1;
	}

	/// <summary>
	/// Sine, Quad, Cubic, Quart, Quint, Expo and Circ each come as In, Out and InOut getters, in
	/// that order, matching the order of their entries in enums.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInSine(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InSine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutSine(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutSine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutSine(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutSine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInQuad(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutQuad(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutQuad(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInCubic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutCubic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutCubic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInQuart(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InQuart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutQuart(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutQuart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutQuart(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutQuart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInQuint(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InQuint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutQuint(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutQuint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutQuint(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutQuint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInExpo(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InExpo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutExpo(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutExpo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutExpo(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutExpo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInCirc(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InCirc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutCirc(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutCirc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutCirc(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutCirc);
		return 1;
	}

	/// <summary>
	/// Elastic, Back and Bounce follow the same three-form pattern as the families above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInElastic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InElastic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutElastic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutElastic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutElastic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutElastic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInBack(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutBack(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutBack(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInBounce(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InBounce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutBounce(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutBounce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutBounce(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutBounce);
		return 1;
	}

	/// <summary>
	/// Flash has a plain form as well as In, Out and InOut, so it takes four entries instead of
	/// three.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFlash(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.Flash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInFlash(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InFlash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutFlash(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.OutFlash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutFlash(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.Ease.InOutFlash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields a double, and 0 for a value that is neither a number nor a numeric
		// string. The int cast drops the fraction toward zero: 3.9 gives 3 and -1.5 gives -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast does not check range, so a number with no named Ease member still comes
		// through as an Ease value.
		DG.Tweening.Ease o = (DG.Tweening.Ease)arg0;
		// The result is pushed through the same Push call the named getters use.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
