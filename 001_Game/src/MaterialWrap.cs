/*
 * Exposes UnityEngine.Material to Lua with UnityEngine.Object as base type. New builds a material
 * from a string or copies an existing material, and __eq compares two materials the way Unity
 * compares objects.
 */
using System;
using LuaInterface;

public class MaterialWrap
{
	static Type classType = typeof(UnityEngine.Material);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMaterial),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.Material", typeof(UnityEngine.Material), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMaterial(IntPtr L)
	{
		// A material has no parameterless constructor: New takes a name or a material to copy.
		int count = LuaDLL.lua_gettop(L);

		// The string test runs first, so a single string argument always takes this branch. If a
		// value passes neither test, or the argument count is not one, the error below is raised.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			UnityEngine.Material obj = new UnityEngine.Material(arg0);
			// The new material is pushed with Push, while the zero-argument creators in the other
			// wrappers use PushObject.
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Material)))
		{
			// The cast is guarded by the CheckTypes test just above, so the argument in slot 1 is
			// a Material here.
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Material obj = new UnityEngine.Material(arg0);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Material.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == is used here: a destroyed material equals null, and so does any
		// operand that is not a UnityEngine.Object after the as casts.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
