/*
 * Exposes OutputDebugger's static Init, Update, SetOpen and Log methods to Lua under the table
 * "OutputDebugger", together with a parameterless constructor. Each static-method callback checks
 * for an exact argument count, converts the stack values and forwards them, pushing nothing back.
 * New and GetClassType each push one value instead.
 */
using LuaInterface;

public class OutputDebuggerWrap
{
	public OutputDebuggerWrap()
	{
	}

	private static System.Type classType = typeof(OutputDebugger);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Update", Update),
			new LuaMethod("SetOpen", SetOpen),
			new LuaMethod("Log", Log),
			new LuaMethod("New", _CreateOutputDebugger),
			new LuaMethod("GetClassType", GetClassType)
		};

		LuaField[] fields = new LuaField[0];
		// Registered with object as the base type and without an __eq entry.
		LuaScriptMgr.RegisterLib(L, "OutputDebugger", typeof(OutputDebugger), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateOutputDebugger(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments passed from Lua; only a call with zero
		// arguments builds an instance, and any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			OutputDebugger obj = new OutputDebugger();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: OutputDebugger.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	// Init
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
        OutputDebugger.Init();
        return 0;
	}

	// Update
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
        OutputDebugger.Update();
        return 0;
	}

	// SetOpen
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOpen(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 is read as a boolean and passed on as the flag for SetOpen.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
        OutputDebugger.SetOpen(arg0);
        return 0;
	}

	// Log
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 is read as the message string passed to OutputDebugger.Log.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        OutputDebugger.Log(arg0);
        return 0;
	}
}
