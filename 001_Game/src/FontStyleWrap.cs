/*
 * Publishes UnityEngine.FontStyle to Lua as a table of its four named values plus IntToEnum; each
 * entry is a callback that pushes one value.
 */
using LuaInterface;

public class FontStyleWrap
{
	public FontStyleWrap() {}

	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Normal", GetNormal),
		new LuaMethod("Bold", GetBold),
		new LuaMethod("Italic", GetItalic),
		new LuaMethod("BoldAndItalic", GetBoldAndItalic),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		// This RegisterLib overload takes only the method list, since an enum has no fields to
		// bind.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.FontStyle", typeof(UnityEngine.FontStyle), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNormal(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.FontStyle.Normal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBold(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.FontStyle.Bold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItalic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.FontStyle.Italic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoldAndItalic(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.FontStyle.BoldAndItalic);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(System.IntPtr L)
    {
        // No argument count check is made here. The number in slot 1 is truncated to int and cast
        // straight to FontStyle, so 1.8 is treated as 1.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        UnityEngine.FontStyle o = (UnityEngine.FontStyle)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
