/*
 * Exposes FightLand.LandPos to Lua as "FightLand.LandPos", with a two-argument constructor and
 * read/write x and y fields. Register must run first; afterward the getters and setters work like
 * those of other wrapped types, reading the receiver from stack slot 1 and a new value from slot
 * 3.
 */
using System;
using LuaInterface;

public class FightLand_LandPosWrap
{
	public FightLand_LandPosWrap()
	{
	}

	/// <summary>
	/// Returned unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(FightLand.LandPos);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(_CreateFightLand_LandPos)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("x", new LuaCSFunction(get_x), new LuaCSFunction(set_x)),
			new LuaField("y", new LuaCSFunction(get_y), new LuaCSFunction(set_y)),
		};

		LuaScriptMgr.RegisterLib(L, "FightLand.LandPos", typeof(FightLand.LandPos), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightLand_LandPos(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly two arguments are required: New(3, 4) builds a position, while New() or New(3)
		// raises the error.
		if (count == 2)
		{
			// Each number is truncated to int, so New(2.7, -1.5) gives x = 2, y = -1.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			FightLand.LandPos obj = new FightLand.LandPos(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FightLand.LandPos.New");
		}

		return 0;
	}

	/// <summary>
	/// Push the type into Lua
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandPos obj = (FightLand.LandPos)o;

		// A Lua table in slot 1 reports an unknown member, any other null receiver reports a nil
		// index; the error is raised before obj is used.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name x");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index x on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.x);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandPos obj = (FightLand.LandPos)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name y");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index y on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.y);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandPos obj = (FightLand.LandPos)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name x");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index x on a nil(c#) value");
			}
		}

		// The new value sits in slot 3 and loses any fraction through the int cast.
		obj.x = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandPos obj = (FightLand.LandPos)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name y");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index y on a nil(c#) value");
			}
		}

		obj.y = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;

	}

}
