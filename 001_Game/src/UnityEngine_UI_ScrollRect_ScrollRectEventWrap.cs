/*
 * Exposes ScrollRect.ScrollRectEvent to Lua: Register installs a library whose New and
 * GetClassType callbacks Lua invokes, naming UnityEvent<Vector2> as its base type.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ScrollRect_ScrollRectEventWrap
{
	public UnityEngine_UI_ScrollRect_ScrollRectEventWrap() { }
	private static Type classType = typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_UI_ScrollRect_ScrollRectEvent),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.ScrollRect.ScrollRectEvent", typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent), regs, fields, typeof(UnityEngine.Events.UnityEvent<UnityEngine.Vector2>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_ScrollRect_ScrollRectEvent(IntPtr L)
	{
		// lua_gettop counts the Lua arguments; only a zero-argument call constructs, so New()
		// succeeds while New(1) raises the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.UI.ScrollRect.ScrollRectEvent obj = new UnityEngine.UI.ScrollRect.ScrollRectEvent();
			LuaScriptMgr.PushObject(L, obj);
			// One value, the new event object, is left on the Lua stack.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.UI.ScrollRect.ScrollRectEvent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached once in classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
