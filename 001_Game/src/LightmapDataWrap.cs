/*
 * Lets scripts create an empty UnityEngine.LightmapData with New and read its System.Type.
 * System.Object is its base type.
 */
using System;
using LuaInterface;

public class LightmapDataWrap
{
	static Type classType = typeof(UnityEngine.LightmapData);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLightmapData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.LightmapData", typeof(UnityEngine.LightmapData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLightmapData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with zero arguments builds the object. One or more arguments, nil included,
		// raise the error below instead.
		if (count == 0)
		{
			UnityEngine.LightmapData obj = new UnityEngine.LightmapData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.LightmapData.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
