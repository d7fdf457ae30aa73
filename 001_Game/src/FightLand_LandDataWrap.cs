/*
 * Exposes FightLand.LandData to Lua scripts by registering a method table and a field table under
 * the global name "FightLand.LandData". Each static callback reads its arguments from the Lua
 * stack, calls into or reads/writes the C# object, pushes any result back and returns how many
 * values it pushed. Register must run on a Lua state before scripts can call New or touch the
 * fields; after that, Lua reaches every other function here through that registration. Field
 * accessors and method wrappers report bad input as Lua errors rather than C# exceptions where
 * they check for it.
 */
using System;
using LuaInterface;

public class FightLand_LandDataWrap
{
	public FightLand_LandDataWrap()
	{
	}

	/// <summary>
	/// Cached once per class and handed back unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(FightLand.LandData);

	/// <summary>
	/// The string keys in both tables are the names Lua code uses, so renaming one changes the
	/// script-facing API even if the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("load", new LuaCSFunction(load)),
			new LuaMethod("get_data", new LuaCSFunction(get_data)),
			new LuaMethod("is_beyond_valid_data", new LuaCSFunction(is_beyond_valid_data)),
			new LuaMethod("set_data", new LuaCSFunction(set_data)),
			new LuaMethod("New", new LuaCSFunction(_CreateFightLand_LandData)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};

		// Each field pairs a getter and a setter; getters read the receiver from stack slot 1, and
		// setters read the receiver from slot 1 and the new value from slot 3, slot 2 being the
		// key in Lua's (object, key, value) assignment shape.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("bfile_path", new LuaCSFunction(get_bfile_path), new LuaCSFunction(set_bfile_path)),
			new LuaField("land_border", new LuaCSFunction(get_land_border), new LuaCSFunction(set_land_border)),
			new LuaField("land_size", new LuaCSFunction(get_land_size), new LuaCSFunction(set_land_size)),
			new LuaField("land_data", new LuaCSFunction(get_land_data), new LuaCSFunction(set_land_data)),
			new LuaField("world_to_land_factor", new LuaCSFunction(get_world_to_land_factor), new LuaCSFunction(set_world_to_land_factor)),
			new LuaField("world_width", new LuaCSFunction(get_world_width), new LuaCSFunction(set_world_width)),
			new LuaField("world_height", new LuaCSFunction(get_world_height), new LuaCSFunction(set_world_height)),
		};

		// System.Object is given as the base type, so no inherited Lua members beyond that are
		// registered here.
		LuaScriptMgr.RegisterLib(L, "FightLand.LandData", typeof(FightLand.LandData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightLand_LandData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless form is accepted: New() yields one new object, while New(1) or
		// any other argument count reaches the error branch.
		if (count == 0)
		{
			FightLand.LandData obj = new FightLand.LandData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FightLand.LandData.New");
		}

		// luaL_error raises a Lua error and, per the Lua C API, does not return normally, so this
		// line is only a fallback.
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
	static int get_bfile_path(IntPtr L)
	{
		// The cast throws InvalidCastException if slot 1 holds a C# object of another type; only
		// null gets the Lua-style messages below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		// Shared by every accessor: a Lua table in slot 1 is reported as an unknown member,
		// anything else as indexing a nil C# value; the error is raised before obj is
		// dereferenced.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bfile_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bfile_path on a nil(c#) value");
			}
		}

		// Returning 1 tells Lua that exactly one value, the path string, was pushed.
		LuaScriptMgr.Push(L, obj.bfile_path);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_land_border(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name land_border");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index land_border on a nil(c#) value");
			}
		}

		// Uses PushValue rather than Push, the same route land_size takes.
		LuaScriptMgr.PushValue(L, obj.land_border);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_land_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name land_size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index land_size on a nil(c#) value");
			}
		}

		LuaScriptMgr.PushValue(L, obj.land_size);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_land_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name land_data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index land_data on a nil(c#) value");
			}
		}

		// Pushes the byte array through PushArray rather than a per-element copy written here.
		LuaScriptMgr.PushArray(L, obj.land_data);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_world_to_land_factor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name world_to_land_factor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index world_to_land_factor on a nil(c#) value");
			}
		}

		// world_to_land_factor is a Vector2, matching GetVector2 in its setter.
		LuaScriptMgr.Push(L, obj.world_to_land_factor);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_world_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name world_width");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index world_width on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.world_width);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_world_height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name world_height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index world_height on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.world_height);
		return 1;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bfile_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bfile_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bfile_path on a nil(c#) value");
			}
		}

		// Slot 3 is the assigned value; setters push nothing and so return 0.
		obj.bfile_path = LuaScriptMgr.GetString(L, 3);
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_land_border(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name land_border");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index land_border on a nil(c#) value");
			}
		}

		// GetNetObject is given the expected type, so the value must be a wrapped LandBorder.
		obj.land_border = (FightLand.LandData.LandBorder)LuaScriptMgr.GetNetObject(L, 3, typeof(FightLand.LandData.LandBorder));
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_land_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name land_size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index land_size on a nil(c#) value");
			}
		}

		obj.land_size = (FightLand.LandData.LandSize)LuaScriptMgr.GetNetObject(L, 3, typeof(FightLand.LandData.LandSize));
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_land_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name land_data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index land_data on a nil(c#) value");
			}
		}

		// Builds a byte array from the Lua value and replaces the whole land_data array rather
		// than editing it in place.
		obj.land_data = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_world_to_land_factor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name world_to_land_factor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index world_to_land_factor on a nil(c#) value");
			}
		}

		obj.world_to_land_factor = LuaScriptMgr.GetVector2(L, 3);
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_world_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name world_width");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index world_width on a nil(c#) value");
			}
		}

		// The Lua number is narrowed to float before it is stored.
		obj.world_width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_world_height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		FightLand.LandData obj = (FightLand.LandData)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name world_height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index world_height on a nil(c#) value");
			}
		}

		obj.world_height = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;

	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int load(IntPtr L)
	{
		// The count includes self: object, path string and Lua function make 3, and any other
		// count is rejected before the object is read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf checks that slot 1 is a FightLand.LandData, so calling with a dot
		// instead of a colon from Lua fails here.
		FightLand.LandData obj = (FightLand.LandData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.LandData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.load(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.LandData obj = (FightLand.LandData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.LandData");
		// Coordinates are truncated toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		byte o = obj.get_data(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int is_beyond_valid_data(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FightLand.LandData obj = (FightLand.LandData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.LandData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The bool result is pushed as a Lua boolean, one return value.
		bool o = obj.is_beyond_valid_data(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(IntPtr L)
	{
		// Four slots: self, two integer coordinates and the byte to store.
		LuaScriptMgr.CheckArgsCount(L, 4);
		FightLand.LandData obj = (FightLand.LandData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FightLand.LandData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The fractional part is dropped, so 7.8 is stored as 7.
		byte arg2 = (byte)LuaScriptMgr.GetNumber(L, 4);
		obj.set_data(arg0,arg1,arg2);
		return 0;
	}

}
