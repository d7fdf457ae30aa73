/*
 * Exposes UnityEngine.ObstacleAvoidanceType to Lua as a table of named getters plus IntToEnum.
 * Each getter pushes its enum member when the script reads that name. IntToEnum turns a stored
 * number back into the enum type, and RegisterLib receives only this method table.
 */
using LuaInterface;

public class ObstacleAvoidanceTypeWrap
{
	/// <summary>
	/// The array is static and built once. The string on each entry is the name scripts index with,
	/// and it matches the enum member pushed by its getter.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NoObstacleAvoidance", GetNoObstacleAvoidance),
		new LuaMethod("LowQualityObstacleAvoidance", GetLowQualityObstacleAvoidance),
		new LuaMethod("MedQualityObstacleAvoidance", GetMedQualityObstacleAvoidance),
		new LuaMethod("GoodQualityObstacleAvoidance", GetGoodQualityObstacleAvoidance),
		new LuaMethod("HighQualityObstacleAvoidance", GetHighQualityObstacleAvoidance),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ObstacleAvoidanceType", typeof(UnityEngine.ObstacleAvoidanceType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNoObstacleAvoidance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLowQualityObstacleAvoidance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.ObstacleAvoidanceType.LowQualityObstacleAvoidance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMedQualityObstacleAvoidance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.ObstacleAvoidanceType.MedQualityObstacleAvoidance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGoodQualityObstacleAvoidance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.ObstacleAvoidanceType.GoodQualityObstacleAvoidance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHighQualityObstacleAvoidance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.ObstacleAvoidanceType.HighQualityObstacleAvoidance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read. By the Lua C API, a missing or non-numeric argument reads as 0. A
		// fraction is cut toward zero, so -1.5 becomes -1 and 2.7 becomes 2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The cast does no range check, so an int with no named member is still pushed as an
		// ObstacleAvoidanceType value.
		UnityEngine.ObstacleAvoidanceType o = (UnityEngine.ObstacleAvoidanceType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
