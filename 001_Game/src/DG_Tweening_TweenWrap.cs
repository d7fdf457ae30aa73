/*
 * Binds DG.Tweening.Tween for Lua with GetClassType as its only member and ABSSequentiable passed
 * as its base type. New always raises an error, so scripts cannot create a Tween through this
 * table.
 */
using System;
using LuaInterface;

public class DG_Tweening_TweenWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateDG_Tweening_Tween),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "DG.Tweening.Tween", typeof(DG.Tweening.Tween), regs, fields, typeof(DG.Tweening.Core.ABSSequentiable));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDG_Tweening_Tween(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DG.Tweening.Tween class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(DG.Tweening.Tween);
}
