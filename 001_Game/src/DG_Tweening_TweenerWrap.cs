using System;
using LuaInterface;
using DG.Tweening;

/// <summary>
/// A Tweener as CommonUtil's tween helpers return it; scripts stop it with Kill.
/// </summary>
public class DG_Tweening_TweenerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Kill", Kill),
			new LuaMethod("New", _CreateDG_Tweening_Tweener),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "DG.Tweening.Tweener", typeof(Tweener), regs, fields, typeof(Tween));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDG_Tweening_Tweener(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DG.Tweening.Tweener class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// tweener:Kill() stops the tween where it is; tweener:Kill(true) first completes it (end
	/// value and OnComplete). Killing a finished or killed tween does nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Kill(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Tweener obj = (Tweener)LuaScriptMgr.GetNetObjectSelf(L, 1, "DG.Tweening.Tweener");
			obj.Kill();
			return 0;
		}
		else if (count == 2)
		{
			Tweener obj = (Tweener)LuaScriptMgr.GetNetObjectSelf(L, 1, "DG.Tweening.Tweener");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.Kill(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: DG.Tweening.Tweener.Kill");
			return 0;
		}
	}

	static Type classType = typeof(Tweener);
}
