/*
 * Binds CustomUIComponents.LabelPool for Lua as a plain object type. New with no arguments creates
 * a pool through its parameterless constructor and pushes it with PushObject. Any argument is an
 * error, and GetClassType returns the Type held in classType.
 */
using System;
using LuaInterface;

public class CustomUIComponents_LabelPoolWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCustomUIComponents_LabelPool),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CustomUIComponents.LabelPool", typeof(CustomUIComponents.LabelPool), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCustomUIComponents_LabelPool(IntPtr L)
	{
		// lua_gettop is the number of arguments the script passed, so LabelPool.New() gives 0.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CustomUIComponents.LabelPool obj = new CustomUIComponents.LabelPool();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CustomUIComponents.LabelPool.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static field initializers run before the class's static methods are first used, so
	/// GetClassType sees this value even though it is declared last.
	/// </summary>
	static Type classType = typeof(CustomUIComponents.LabelPool);
}
