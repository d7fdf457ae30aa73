/*
 * Exposes the static OpenUrl.Open method to Lua as a library table named "OpenUrl", with
 * UnityEngine.MonoBehaviour given as the base type. Register must run against a Lua state before
 * scripts can use the table. Each callback reads its arguments from the Lua stack and returns how
 * many values it pushed back.
 */
using LuaInterface;

public class OpenUrlWrap
{
	public OpenUrlWrap()
	{
	}

	private static System.Type classType = typeof(OpenUrl);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Open", Open),
			new LuaMethod("New", _CreateOpenUrl),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};

		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "OpenUrl", typeof(OpenUrl), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateOpenUrl(System.IntPtr L)
	{
		// Calling OpenUrl.New from Lua always raises a Lua error, because no constructor is
		// exposed.
		LuaDLL.luaL_error(L, "OpenUrl class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	// Open
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Open(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Exactly one argument is accepted; it is read as the string passed to OpenUrl.Open.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		OpenUrl.Open(arg0);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both sides are cast to UnityEngine.Object, so Unity's equality operator decides; two
		// values that are not Unity objects both become null and compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
