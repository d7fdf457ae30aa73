/*
 * Exposes the System.IO.SearchOption enum to Lua as a library whose functions each push one enum
 * value, plus a converter from a Lua number. Calling Register with a Lua state installs them.
 */
using System;
using LuaInterface;

public class System_IO_SearchOptionWrap
{
	public System_IO_SearchOptionWrap()
	{
	}

	/// <summary>
	/// Each entry pairs a Lua-side name with the callback that RegisterLib binds it to.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("TopDirectoryOnly", GetTopDirectoryOnly),
		new LuaMethod("AllDirectories", GetAllDirectories),
		new LuaMethod("IntToEnum", IntToEnum)
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.IO.SearchOption", typeof(System.IO.SearchOption), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTopDirectoryOnly(IntPtr L)
	{
		LuaScriptMgr.Push(L, System.IO.SearchOption.TopDirectoryOnly);
		// Returning 1 tells Lua that one value was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllDirectories(IntPtr L)
	{
		LuaScriptMgr.Push(L, System.IO.SearchOption.AllDirectories);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
	    // lua_tonumber yields a double, and the cast truncates it, so 1.7 becomes 1.
	    int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		System.IO.SearchOption o = (System.IO.SearchOption)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
