/*
 * Exposes DirectoryUtil to Lua as a library with a parameterless constructor, GetClassType and
 * three static path operations. Each path operation requires exactly one argument, reads it as a
 * string and forwards it to DirectoryUtil. Only Exists pushes a result back.
 */
using System;
using LuaInterface;
using System.IO;


public class DirectoryUtilWrap
{
	static Type classType = typeof(DirectoryUtil);

	public DirectoryUtilWrap() {}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Exists", Exists),
			new LuaMethod("CreateDirectory", CreateDirectory),
			new LuaMethod("Delete", Delete),
			new LuaMethod("New", _CreateDirectoryUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields are exposed, so the field array is empty.
		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "DirectoryUtil", typeof(DirectoryUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDirectoryUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an object; DirectoryUtil.New(x) falls through
		// to the error.
		if (count == 0)
		{
			DirectoryUtil obj = new DirectoryUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: DirectoryUtil.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exists(IntPtr L)
	{
		// Exactly one argument, the path string, is required before it is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = DirectoryUtil.Exists(arg0);
		// The bool is pushed, and the return of 1 tells Lua one value came back.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateDirectory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		DirectoryUtil.CreateDirectory(arg0);
		// Returns 0 because nothing is pushed; Delete below does the same.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Delete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		DirectoryUtil.Delete(arg0);
		return 0;
	}
}
