using LuaInterface;

/// <summary>
/// Exposes UnityEngine.LightType values by name to scripts, with IntToEnum for a stored integer.
/// </summary>
public class LightTypeWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Spot", GetSpot),
		new LuaMethod("Directional", GetDirectional),
		new LuaMethod("Point", GetPoint),
		new LuaMethod("Area", GetArea),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.LightType", typeof(UnityEngine.LightType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpot(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.LightType.Spot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDirectional(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.LightType.Directional);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPoint(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.LightType.Point);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetArea(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.LightType.Area);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Only slot 1 is read; a fraction is cut toward zero and any int is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.LightType o = (UnityEngine.LightType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
