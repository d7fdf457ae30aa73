/*
 * Makes FightLand.WalkOnLandResult usable from Lua. Register binds a three-argument New
 * constructor plus three read/write fields: remain_step, walk_times and target_pos. Every field
 * callback follows the same shape: fetch the object in slot 1, raise a Lua error if it is missing,
 * then read or write the member. The Land wrapper's walk_on_land pushes instances of this type, so
 * these fields are how Lua inspects a walk result.
 */
using LuaInterface;

public class FightLand_WalkOnLandResultWrap
{
	public FightLand_WalkOnLandResultWrap() {}

	static System.Type classType = typeof(FightLand.WalkOnLandResult);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFightLand_WalkOnLandResult),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("remain_step", get_remain_step, set_remain_step),
			new LuaField("walk_times", get_walk_times, set_walk_times),
			new LuaField("target_pos", get_target_pos, set_target_pos),
		};

		LuaScriptMgr.RegisterLib(L, "FightLand.WalkOnLandResult", typeof(FightLand.WalkOnLandResult), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightLand_WalkOnLandResult(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly three arguments are required, in constructor order: two numbers truncated to int
		// and a LandPos object. Any other count raises a Lua error and pushes nothing.
		if (count == 3)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			// GetNetObject converts slot 3 to a LandPos for the constructor.
			FightLand.LandPos arg2 = (FightLand.LandPos)LuaScriptMgr.GetNetObject(L, 3, typeof(FightLand.LandPos));
			FightLand.WalkOnLandResult obj = new FightLand.WalkOnLandResult(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FightLand.WalkOnLandResult.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_remain_step(System.IntPtr L)
	{
		// Slot 1 is the indexed value. A null result means either a Lua table without this member
		// or a value with no C# object, and each case is reported with its own message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.WalkOnLandResult obj = (FightLand.WalkOnLandResult)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name remain_step");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index remain_step on a nil(c#) value");
			}
		}

		// This line is reached only for a non-null object, since luaL_error raises a Lua error.
		LuaScriptMgr.Push(L, obj.remain_step);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_walk_times(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.WalkOnLandResult obj = (FightLand.WalkOnLandResult)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name walk_times");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index walk_times on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.walk_times);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_target_pos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.WalkOnLandResult obj = (FightLand.WalkOnLandResult)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name target_pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index target_pos on a nil(c#) value");
			}
		}

		// target_pos is a LandPos object, so it uses PushObject, while the two int fields use
		// Push.
		LuaScriptMgr.PushObject(L, obj.target_pos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_remain_step(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.WalkOnLandResult obj = (FightLand.WalkOnLandResult)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name remain_step");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index remain_step on a nil(c#) value");
			}
		}

		// Setters read the new value from slot 3, and numbers are truncated, e.g. 4.5 stores 4.
		obj.remain_step = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_walk_times(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.WalkOnLandResult obj = (FightLand.WalkOnLandResult)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name walk_times");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index walk_times on a nil(c#) value");
			}
		}

		obj.walk_times = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_target_pos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.WalkOnLandResult obj = (FightLand.WalkOnLandResult)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name target_pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index target_pos on a nil(c#) value");
			}
		}

		// The assigned LandPos comes from slot 3 through GetNetObject.
		obj.target_pos = (FightLand.LandPos)LuaScriptMgr.GetNetObject(L, 3, typeof(FightLand.LandPos));
		return 0;
	}
}
