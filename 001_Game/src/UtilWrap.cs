/*
 * Binds the Util class to Lua as the library "Util", with New, GetClassType and AssetsPath.
 * Register adds the binding to the Lua state L. Each callback reads its arguments from the Lua
 * stack and returns how many results it pushed.
 */
using System;
using LuaInterface;

public class UtilWrap
{
	static Type classType = typeof(Util);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AssetsPath", AssetsPath),
			new LuaMethod("New", _CreateUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Util", typeof(Util), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments; any argument count other than zero raises a Lua error instead
		// of creating a Util.
		if (count == 0)
		{
			Util obj = new Util();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Util.AssetsPath(bundleName): the URL ResourceManager hands to WWW for that bundle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AssetsPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Util.AssetsPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
