/*
 * Exposes FightLand.Land to Lua. Register builds lists of method and field bindings and passes
 * them to LuaScriptMgr.RegisterLib under the name FightLand.Land; Lua code can then create
 * instances with New and call the bound members. Each binding is a static callback that reads its
 * arguments from the Lua stack by slot number. It converts numbers to int, byte or float, forwards
 * them to the Land instance in slot 1 (vector_angle is static and has none), and pushes any
 * result. Every callback returns the count of values it leaves on the stack for Lua.
 */
using LuaInterface;

public class FightLand_LandWrap
{
	public FightLand_LandWrap() {}

	/// <summary>
	/// Type object that GetClassType pushes back to Lua; it is captured once, when the wrapper
	/// class is initialised.
	/// </summary>
	static System.Type classType = typeof(FightLand.Land);

	public static void Register(System.IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback; the Lua names match the Land
		// member names exactly, including the spelling of destory_by_other_land_data.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", init),
			new LuaMethod("get_data", get_data),
			new LuaMethod("set_data", set_data),
			new LuaMethod("world_to_land_pos", world_to_land_pos),
			new LuaMethod("land_to_world_pos", land_to_world_pos),
			new LuaMethod("is_land_empty", is_land_empty),
			new LuaMethod("is_land_pos_empty", is_land_pos_empty),
			new LuaMethod("land_pos_impact", land_pos_impact),
			new LuaMethod("walk_on_land", walk_on_land),
			new LuaMethod("get_touch", get_touch),
			new LuaMethod("can_walk_ahead", can_walk_ahead),
			new LuaMethod("vector_angle", vector_angle),
			new LuaMethod("get_angle", get_angle),
			new LuaMethod("find_land_cross_point", find_land_cross_point),
			new LuaMethod("destory_by_other_land_data", destory_by_other_land_data),
			new LuaMethod("New", _CreateFightLand_Land),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field has a getter and a setter callback, so Lua reads and assignments of
		// _land_data and temporary_y go straight to the instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("_land_data", get__land_data, set__land_data),
			new LuaField("temporary_y", get_temporary_y, set_temporary_y),
		};

		// The final argument registers object as the base type of the bound class.
		LuaScriptMgr.RegisterLib(L, "FightLand.Land", typeof(FightLand.Land), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightLand_Land(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments passed; New takes none, so any argument at all
		// is rejected with a Lua error and nothing is pushed.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FightLand.Land obj = new FightLand.Land();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FightLand.Land.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type object for Land.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__land_data(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed. A null result means either a plain Lua table that
		// lacks this member or a value with no C# object behind it, and the two cases get
		// different error messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.Land obj = (FightLand.Land)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _land_data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _land_data on a nil(c#) value");
			}
		}

		// luaL_error raises a Lua error, so this line runs only with a non-null instance.
		LuaScriptMgr.PushObject(L, obj._land_data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_temporary_y(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.Land obj = (FightLand.Land)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name temporary_y");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index temporary_y on a nil(c#) value");
			}
		}

		// temporary_y is pushed as a plain number, whereas _land_data goes through PushObject.
		LuaScriptMgr.Push(L, obj.temporary_y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__land_data(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.Land obj = (FightLand.Land)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _land_data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _land_data on a nil(c#) value");
			}
		}

		// The assigned value is read from slot 3; the setter skips slot 2 and does not read it.
		obj._land_data = (FightLand.LandData)LuaScriptMgr.GetNetObject(L, 3, typeof(FightLand.LandData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_temporary_y(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.Land obj = (FightLand.Land)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name temporary_y");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index temporary_y on a nil(c#) value");
			}
		}

		// The Lua number is truncated toward zero, so assigning 2.9 stores 2 and -2.9 stores -2.
		obj.temporary_y = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int init(System.IntPtr L)
	{
		// The count includes the instance itself, so Lua must call land:init(data), which gives
		// two stack values; CheckArgsCount raises a Lua error for any other count.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf takes the instance from slot 1 and is given the type name for its
		// checks.
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		FightLand.LandData arg0 = (FightLand.LandData)LuaScriptMgr.GetNetObject(L, 2, typeof(FightLand.LandData));
		obj.init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(System.IntPtr L)
	{
		// Three slots are needed: the instance plus two ints. The byte result reaches Lua as a
		// number.
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		byte o = obj.get_data(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The third value is cast to byte with its fraction dropped, e.g. 7.6 becomes 7.
		byte arg2 = (byte)LuaScriptMgr.GetNumber(L, 4);
		obj.set_data(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int world_to_land_pos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		// World coordinates keep their fraction as float, while land_to_world_pos below takes
		// truncated ints, so the two conversions differ in argument types.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		FightLand.LandPos o = obj.world_to_land_pos(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int land_to_world_pos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Vector3 o = obj.land_to_world_pos(arg0,arg1);
		// The Vector3 result goes through the Push overload rather than PushObject.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int is_land_empty(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		// is_land_empty takes a single byte value rather than a position, so the only argument
		// after the instance is that value.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.is_land_empty(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int is_land_pos_empty(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.is_land_pos_empty(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int land_pos_impact(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		byte arg2 = (byte)LuaScriptMgr.GetNumber(L, 4);
		obj.land_pos_impact(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int walk_on_land(System.IntPtr L)
	{
		// Six slots are needed: the instance and five ints, each truncated. The WalkOnLandResult
		// is pushed as an object whose fields the WalkOnLandResult wrapper exposes.
		LuaScriptMgr.CheckArgsCount(L, 6);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		FightLand.WalkOnLandResult o = obj.walk_on_land(arg0,arg1,arg2,arg3,arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_touch(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		FightLand.LandPos o = obj.get_touch(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int can_walk_ahead(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		bool o = obj.can_walk_ahead(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int vector_angle(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// vector_angle is static, so there is no instance: slots 1 and 2 are the two Vector2
		// values, and Lua calls it with dot syntax, e.g. FightLand.Land.vector_angle(a, b).
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 1);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
		double o = FightLand.Land.vector_angle(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_angle(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The double result is pushed unchanged; all three inputs are truncated ints.
		double o = obj.get_angle(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int find_land_cross_point(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		// Four ints go in and one int comes out.
		int o = obj.find_land_cross_point(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int destory_by_other_land_data(System.IntPtr L)
	{
		// Six slots are needed: the instance, a LandData in slot 2, then four ints. Nothing is
		// returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 6);
		FightLand.Land obj = (FightLand.Land)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.Land");
		FightLand.LandData arg0 = (FightLand.LandData)LuaScriptMgr.GetNetObject(L, 2, typeof(FightLand.LandData));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.destory_by_other_land_data(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}
}
