// Replacement of the Lua bridge on KeraLua: the low-level names the wrappers use (LuaDLL,
// LuaTypes, LuaCSFunction, MonoPInvokeCallback, LuaException).
using System;

namespace LuaInterface
{
	// The Lua types the wrappers test for, with Lua's own numbers (lua_type gives the others
	// unnamed).
	public enum LuaTypes
	{
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
	}

	// A C# function callable from Lua: reads its arguments from L, pushes its results, returns
	// how many it pushed.
	public delegate int LuaCSFunction(IntPtr L);

	// Marks the wrappers' callbacks; only a marker here.
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}

	// A Lua error seen from C#, or raised by a C# callback to become a Lua error.
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message)
		{
		}
	}

	// The few raw calls the wrappers make on the stack of L.
	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return LuaScriptMgr.StateOf(L).GetTop();
		}

		public static LuaTypes lua_type(IntPtr L, int index)
		{
			return (LuaTypes)(int)LuaScriptMgr.StateOf(L).Type(index);
		}

		public static double lua_tonumber(IntPtr L, int index)
		{
			return LuaScriptMgr.StateOf(L).ToNumber(index);
		}

		public static bool lua_toboolean(IntPtr L, int index)
		{
			return LuaScriptMgr.StateOf(L).ToBoolean(index);
		}

		// Raises a Lua error with this message. It never returns: the exception unwinds the C#
		// callback, and the bridge's trampoline turns it into a Lua error once back in Lua
		// (a longjmp across managed frames is not safe on .NET).
		public static int luaL_error(IntPtr L, string message)
		{
			throw new LuaException(message);
		}
	}
}
