/*
 * Lets Lua call the static file helpers of FileUtil. Each binding checks an exact argument count,
 * reads a path string from slot 1, forwards it with any second argument, and pushes the result.
 * Text results come back as Lua strings, and ReadAllLines returns its lines as an array pushed
 * through PushArray.
 */
using LuaInterface;

public class FileUtilWrap
{
	public FileUtilWrap() {}

	static System.Type classType = typeof(FileUtil);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Exists", Exists),
			new LuaMethod("ReadAllText", ReadAllText),
			new LuaMethod("ReadAllLines", ReadAllLines),
			new LuaMethod("WriteAllText", WriteAllText),
			new LuaMethod("WriteAllBytes", WriteAllBytes),
			new LuaMethod("New", _CreateFileUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FileUtil", typeof(FileUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFileUtil(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a zero-argument New is accepted; any other count raises a Lua error.
		if (count == 0)
		{
			FileUtil obj = new FileUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FileUtil.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exists(System.IntPtr L)
	{
		// Static methods take no instance, so the path sits in slot 1 and the count covers only
		// the call's own arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = FileUtil.Exists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadAllText(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = FileUtil.ReadAllText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadAllLines(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string[] o = FileUtil.ReadAllLines(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteAllText(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		FileUtil.WriteAllText(arg0,arg1);
		// Nothing is pushed, so Lua receives no return value.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteAllBytes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetArrayNumber<byte> builds a byte array from the Lua value in slot 2.
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		FileUtil.WriteAllBytes(arg0,arg1);
		return 0;
	}
}
