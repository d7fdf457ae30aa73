/*
 * Registers DG.Tweening.TweenSettingsExtensions in Lua under its full name. Only GetClassType
 * works, New raises an error, and none of the extension methods are bound in this table.
 */
using System;
using LuaInterface;

/// <summary>
/// SetEase and OnComplete are generic; scripts set them through CommonUtil.
/// </summary>
public class DG_Tweening_TweenSettingsExtensionsWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateDG_Tweening_TweenSettingsExtensions),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "DG.Tweening.TweenSettingsExtensions", typeof(DG.Tweening.TweenSettingsExtensions), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDG_Tweening_TweenSettingsExtensions(IntPtr L)
	{
		// Extension methods can only be declared in a static class, so there is no instance to
		// construct; the message reports that to the script.
		LuaDLL.luaL_error(L, "DG.Tweening.TweenSettingsExtensions class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(DG.Tweening.TweenSettingsExtensions);
}
