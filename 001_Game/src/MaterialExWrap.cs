/*
 * Lets Lua call the static MaterialEx.GetMaterials on a Renderer and receive the resulting array.
 * New builds a MaterialEx only when called with no arguments and raises an error otherwise.
 */
using System;
using LuaInterface;

public class MaterialExWrap
{
	static Type classType = typeof(MaterialEx);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetMaterials", GetMaterials),
			new LuaMethod("New", _CreateMaterialEx),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "MaterialEx", typeof(MaterialEx), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMaterialEx(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MaterialEx obj = new MaterialEx();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: MaterialEx.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaterials(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetMaterials is static, so the single argument is the Renderer rather than a MaterialEx
		// instance. The returned System.Array is pushed as one object with PushObject.
		UnityEngine.Renderer arg0 = (UnityEngine.Renderer)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Renderer));
		System.Array o = MaterialEx.GetMaterials(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
