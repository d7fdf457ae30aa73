/*
 * Publishes the UnityEngine.Space enum to Lua, with World and Self as getters for those values and
 * IntToEnum converting numbers back. Register passes the static table to RegisterLib.
 */
using LuaInterface;

public class SpaceWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("World", GetWorld),
		new LuaMethod("Self", GetSelf),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Space", typeof(UnityEngine.Space), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorld(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Space.World);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSelf(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.Space.Self);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Non-numbers read as 0 and fractions truncate; the cast accepts any int without checking
		// that it names a member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.Space o = (UnityEngine.Space)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
