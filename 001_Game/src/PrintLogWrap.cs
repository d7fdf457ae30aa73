/*
 * Exposes the PrintLog MonoBehaviour to Lua, with MonoBehaviour registered as its base type,
 * through instance and static text methods, a readable and writable static _error field, and an
 * __eq metamethod. New always fails, so scripts only work with instances they already hold or with
 * the static members.
 */
using System;
using LuaInterface;

public class PrintLogWrap
{
	static Type classType = typeof(PrintLog);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("showText", showText),
			new LuaMethod("appendText", appendText),
			new LuaMethod("New", _CreatePrintLog),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("_error", get__error, set__error),
		};

		LuaScriptMgr.RegisterLib(L, "PrintLog", typeof(PrintLog), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePrintLog(IntPtr L)
	{
        // No instance is ever created here; New always raises a Lua error.
        LuaDLL.luaL_error(L, "PrintLog class does not have a constructor function");
        return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get__error(IntPtr L)
	{
		LuaScriptMgr.Push(L, PrintLog._error);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set__error(IntPtr L)
    {
        // The new value is read from stack slot 3, and the first two slots are not read.
        PrintLog._error = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int showText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 holds the instance the method is called on and slot 2 holds the text, so Lua
		// calls this with colon syntax.
		PrintLog obj = (PrintLog)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PrintLog");
		string str = LuaScriptMgr.GetLuaString(L, 2);
		obj.showText(str);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int appendText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// appendText is static, so the text is the only argument and sits in slot 1.
		string str = LuaScriptMgr.GetLuaString(L, 1);
		PrintLog.appendText(str);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Both sides are converted to UnityEngine.Object so that Unity's == overload decides
        // equality, and that overload also treats a destroyed object as equal to null.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
