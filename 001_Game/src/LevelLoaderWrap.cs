/*
 * Exposes the static LevelLoader API to Lua under the name LevelLoader. Register builds a method
 * table and an Instance field with a getter and setter. It hands them to LuaScriptMgr.RegisterLib
 * with MonoBehaviour as the base type. Each callback reads its arguments from the Lua stack, calls
 * the matching LevelLoader member and returns how many values it pushed back for Lua.
 */
using LuaInterface;

public class LevelLoaderWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("UnloadScene", UnloadScene),
		new LuaMethod("LoadLevelAsync", LoadLevelAsync),
		new LuaMethod("New", _CreateLevelLoader),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, set_Instance),
		};

		LuaScriptMgr.RegisterLib(L, "LevelLoader", typeof(LevelLoader), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLevelLoader(System.IntPtr L)
	{
		// Lua scripts cannot construct a LevelLoader, so calling New always raises a Lua error
		// instead of creating an object.
		LuaDLL.luaL_error(L, "LevelLoader class does not have a constructor function");
		return 0;
	}

    static System.Type classType = typeof(LevelLoader);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LevelLoader.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(System.IntPtr L)
	{
		// The new value is read from stack slot 3, and slots 1 and 2 are not used.
		LevelLoader.Instance = (LevelLoader)LuaScriptMgr.GetUnityObject(L, 3, typeof(LevelLoader));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadScene(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LevelLoader.UnloadScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevelAsync(System.IntPtr L)
	{
		// Two arguments are checked for: a scene name string and a Lua function, which is handed
		// on unchanged to LoadLevelAsync.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LevelLoader.LoadLevelAsync(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
