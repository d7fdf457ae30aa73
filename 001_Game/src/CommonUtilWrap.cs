/*
 * Exposes the static helpers of CommonUtil to Lua scripts as a library named CommonUtil. Register
 * must run against a Lua state first, because it binds each Lua-visible name to one of the
 * callbacks below. Each callback reads its arguments from the Lua stack by position, starting at
 * 1. It converts them to Unity, DOTween or LuaFunction values, forwards them to CommonUtil, pushes
 * any returned Tweener back and returns how many values it pushed. Overloads are picked by
 * argument count, and for TweenerSetEase also by argument type.
 */
using LuaInterface;

public class CommonUtilWrap
{
	/// <summary>
	/// Held once so that GetClassType pushes the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(CommonUtil);

	public static void Register(System.IntPtr L)
	{
		// The string in each entry is the name Lua code calls; New maps to the constructor wrapper
		// and GetClassType to the Type push.
		LuaMethod[] members = new LuaMethod[]
		{
			new LuaMethod("TransformDoLocalMove", TransformDoLocalMove),
			new LuaMethod("TransformDoScale", TransformDoScale),
			new LuaMethod("TweenerSetEase", TweenerSetEase),
			new LuaMethod("TweenerSetComplete", TweenerSetComplete),
			new LuaMethod("TweenerKill", TweenerKill),
			new LuaMethod("TweenerImageColor", TweenerImageColor),
			new LuaMethod("TweenerImageFillAmount", TweenerImageFillAmount),
			new LuaMethod("New", _CreateCommonUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only methods are exposed to Lua; CommonUtil gets no Lua-visible fields or properties
		// here.
		LuaField[] fields = new LuaField[0];

		// typeof(object) is passed as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "CommonUtil", typeof(CommonUtil), members, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets these static methods be called back from native Lua code under
	/// ahead-of-time compilation; the int returned is the number of results left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCommonUtil(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only an empty call, and any argument count above zero falls through to the
		// error.
		if (count == 0)
		{
			CommonUtil obj = new CommonUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUtil.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TransformDoLocalMove(System.IntPtr L)
	{
		// Exactly four arguments are required: a RectTransform, a Vector3, a number narrowed to
		// float and a Lua function. Nothing is pushed back, so the wrapper returns 0.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		CommonUtil.TransformDoLocalMove(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TransformDoScale(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		CommonUtil.TransformDoScale(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenerSetEase(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The int overload is tested first, so a plain Lua number takes this branch. The cast
		// truncates, so 3.7 reaches CommonUtil as 3.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(DG.Tweening.Tweener), typeof(int)))
		{
			DG.Tweening.Tweener arg0 = (DG.Tweening.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			DG.Tweening.Tweener o = CommonUtil.TweenerSetEase(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(DG.Tweening.Tweener), typeof(DG.Tweening.Ease)))
		{
			DG.Tweening.Tweener arg0 = (DG.Tweening.Tweener)LuaScriptMgr.GetLuaObject(L, 1);
			DG.Tweening.Ease arg1 = (DG.Tweening.Ease)LuaScriptMgr.GetLuaObject(L, 2);
			DG.Tweening.Tweener o = CommonUtil.TweenerSetEase(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUtil.TweenerSetEase");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenerSetComplete(System.IntPtr L)
	{
		// The count is checked up front and there is no alternative branch, unlike the overloaded
		// wrappers.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Tweener arg0 = (DG.Tweening.Tweener)LuaScriptMgr.GetNetObject(L, 1, typeof(DG.Tweening.Tweener));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		DG.Tweening.Tweener o = CommonUtil.TweenerSetComplete(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenerKill(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Tweener arg0 = (DG.Tweening.Tweener)LuaScriptMgr.GetNetObject(L, 1, typeof(DG.Tweening.Tweener));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CommonUtil.TweenerKill(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenerImageColor(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Dispatch looks only at the count, not the argument types. Three arguments call the
		// overload without a callback, and four pass a Lua function as the last argument.
		if (count == 3)
		{
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Image));
			UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			DG.Tweening.Tweener o = CommonUtil.TweenerImageColor(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Image));
			UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
			DG.Tweening.Tweener o = CommonUtil.TweenerImageColor(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUtil.TweenerImageColor");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenerImageFillAmount(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Uses the same count-based split as TweenerImageColor; the second and third arguments are
		// both Lua numbers narrowed from double to float.
		if (count == 3)
		{
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Image));
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			DG.Tweening.Tweener o = CommonUtil.TweenerImageFillAmount(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Image));
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
			DG.Tweening.Tweener o = CommonUtil.TweenerImageFillAmount(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// Reached for any count other than 3 or 4, including zero.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUtil.TweenerImageFillAmount");
		return 0;
	}
}
