/*
 * Registers StateImage for Lua under the name Game.UI.StateImage, with the generic
 * StateChangeable<UnityEngine.UI.Image> as its parent type rather than the non-generic
 * StateChangeable wrapped separately. It adds no members of its own, only New, GetClassType and
 * __eq.
 */
using System;
using LuaInterface;

public class Game_UI_StateImageWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateGame_UI_StateImage),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.StateImage", typeof(Game.UI.StateImage), regs, fields, typeof(Game.UI.StateChangeable<UnityEngine.UI.Image>));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_StateImage(IntPtr L)
	{
		// New always raises a Lua error, so scripts cannot create a StateImage.
		LuaDLL.luaL_error(L, "Game.UI.StateImage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(Game.UI.StateImage);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Equality follows the same rule as the StateChangeable wrapper: both sides are cast to
        // UnityEngine.Object and compared with Unity's ==.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
