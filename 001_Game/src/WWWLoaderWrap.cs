/*
 * Exposes the static WWWLoader API to Lua: Register publishes a "WWWLoader" table whose entries
 * are the callbacks below. Each callback reads its arguments from the Lua stack, calls WWWLoader,
 * and returns the number of values it pushed back.
 */
using System;
using LuaInterface;

public class WWWLoaderWrap
{
	private static Type classType = typeof(WWWLoader);

	public static void Register(IntPtr L)
	{
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("LoadAsync", LoadAsync),
            new LuaMethod("LoadAndSave", LoadAndSave),
            new LuaMethod("New", _CreateWWWLoader),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("instance", get_instance, set_instance),
        };

        LuaScriptMgr.RegisterLib(L, "WWWLoader", typeof(WWWLoader), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateWWWLoader(IntPtr L)
    {
        // luaL_error raises a Lua error, so calling New from Lua fails instead of producing an
        // object.
        LuaDLL.luaL_error(L, "WWWLoader class does not have a constructor function");
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_instance(IntPtr L)
    {
        LuaScriptMgr.Push(L, WWWLoader.instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_instance(IntPtr L)
    {
        // The new value is read from stack slot 3, the slot after the two that precede it in the
        // field-set call.
        WWWLoader.instance = (WWWLoader)LuaScriptMgr.GetUnityObject(L, 3, typeof(WWWLoader));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadAsync(IntPtr L)
    {
        // Exactly two arguments are required: the URL at slot 1 and the Lua callback at slot 2.
        // Nothing is pushed, so results can reach Lua only through that callback.
        LuaScriptMgr.CheckArgsCount(L, 2);
        string url = LuaScriptMgr.GetLuaString(L, 1);
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
        WWWLoader.LoadAsync(url, func);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadAndSave(IntPtr L)
    {
        // Same pattern as LoadAsync, with the save path at slot 2 and the callback at slot 3.
        LuaScriptMgr.CheckArgsCount(L, 3);
        string url = LuaScriptMgr.GetLuaString(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
		WWWLoader.LoadAndSave(url, path, func);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Both operands are cast with "as", so any value that is not a UnityEngine.Object becomes
        // null. Two such values therefore compare equal.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
