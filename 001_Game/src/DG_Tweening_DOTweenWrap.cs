/*
 * Registers DG.Tweening.DOTween in Lua under its full name with GetClassType as the only working
 * entry. New raises an error, and this table binds no DOTween methods or fields.
 */
using System;
using LuaInterface;

public class DG_Tweening_DOTweenWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateDG_Tweening_DOTween),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "DG.Tweening.DOTween", typeof(DG.Tweening.DOTween), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDG_Tweening_DOTween(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DG.Tweening.DOTween class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(DG.Tweening.DOTween);
}
