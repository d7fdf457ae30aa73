/*
 * Lets Lua scripts read and write five members of a StateChangeable component and call its
 * ContainsState method. Register pairs each member name with a getter and a setter, lists the
 * methods including an __eq metamethod, and registers the type with UIBehaviour as its parent.
 * Every accessor fetches the target from stack index 1 and raises a Lua error when it is null. The
 * message depends on whether index 1 holds a Lua table or something else. Getters push one result;
 * setters read the new value from index 3 and push nothing.
 */
using System;
using LuaInterface;

public class Game_UI_StateChangeableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ContainsState", ContainsState),
			new LuaMethod("New", _CreateGame_UI_StateChangeable),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry binds a member name to the getter and setter below, so adding a member means
		// adding both callbacks and an entry here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("stateList", get_stateList, set_stateList),
			new LuaField("defaultState", get_defaultState, set_defaultState),
			new LuaField("State", get_State, set_State),
			new LuaField("ScaleX", get_ScaleX, set_ScaleX),
			new LuaField("ScaleY", get_ScaleY, set_ScaleY),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.StateChangeable", typeof(Game.UI.StateChangeable), regs, fields, typeof(UnityEngine.EventSystems.UIBehaviour));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_StateChangeable(IntPtr L)
	{
		// New always raises an error, so Lua code has no way to construct this component through
		// this wrapper.
		LuaDLL.luaL_error(L, "Game.UI.StateChangeable class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(Game.UI.StateChangeable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stateList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name stateList");
			else
				LuaDLL.luaL_error(L, "attempt to index stateList on a nil(c#) value");
		}

		// stateList goes through PushArray, the array counterpart of the Push used by the other
		// getters, and still counts as a single result.
		LuaScriptMgr.PushArray(L, obj.stateList);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defaultState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name defaultState");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultState on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.defaultState);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_State(IntPtr L)
	{
		// Same null check as get_stateList; only the member name in the error message differs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name State");
			else
				LuaDLL.luaL_error(L, "attempt to index State on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.State);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScaleX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name ScaleX");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleX on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.ScaleX);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScaleY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name ScaleY");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleY on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.ScaleY);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stateList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name stateList");
			else
				LuaDLL.luaL_error(L, "attempt to index stateList on a nil(c#) value");
		}

		// The assigned value sits at index 3, and index 2 is not read here. GetArrayString
		// converts it to the string array that replaces stateList.
		obj.stateList = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defaultState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name defaultState");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultState on a nil(c#) value");
		}

		// defaultState and State both take their new value as a string read from index 3.
		obj.defaultState = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_State(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name State");
			else
				LuaDLL.luaL_error(L, "attempt to index State on a nil(c#) value");
		}

		obj.State = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScaleX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name ScaleX");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleX on a nil(c#) value");
		}

		// Lua numbers arrive as double and are narrowed to float here, so 0.1 is stored as the
		// nearest float, 0.100000001.
		obj.ScaleX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScaleY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name ScaleY");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleY on a nil(c#) value");
		}

		obj.ScaleY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// ContainsState requires exactly the object and one string. Self is fetched as a Unity
		// object by its registered type name, and the query result is pushed as a Lua boolean.
		Game.UI.StateChangeable obj = (Game.UI.StateChangeable)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.StateChangeable");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.ContainsState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both operands are cast with as UnityEngine.Object, so any non-Unity value becomes null.
        // The comparison then uses Unity's overloaded ==, which also treats a destroyed object as
        // equal to null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
