/// <summary>
/// Exposes UnityEngine.UI.ICanvasElement to Lua scripts. Register gathers the method callbacks and
/// a getter for the one field, transform, and passes them to LuaScriptMgr.RegisterLib under the
/// type's full name. Each callback reads its arguments from the Lua stack L, calls the matching
/// interface member, pushes any result and returns how many values it pushed. "New" only raises a
/// Lua error, because an interface has no constructor.
/// </summary>
public class UnityEngine_UI_ICanvasElementWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Rebuild", Rebuild),
			new LuaMethod("LayoutComplete", LayoutComplete),
			new LuaMethod("GraphicUpdateComplete", GraphicUpdateComplete),
			new LuaMethod("IsDestroyed", IsDestroyed),
			new LuaMethod("New", _CreateUnityEngine_UI_ICanvasElement),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("transform", get_transform, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.ICanvasElement", typeof(UnityEngine.UI.ICanvasElement), regs, fields, null);
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityEngine_UI_ICanvasElement(System.IntPtr L)
	{
		LuaInterface.LuaDLL.luaL_error(L, "UnityEngine.UI.ICanvasElement class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.UI.ICanvasElement);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_transform(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.ICanvasElement target = (UnityEngine.UI.ICanvasElement)o;
		// A Lua table in slot 1 means a plain table was indexed for a member it lacks; any other
		// value is treated as a nil object. luaL_error does not return, so the push below never
		// runs with a null target.
		if (target == null) 
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name transform");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index transform on a nil(c#) value");
			}
		}		
		LuaScriptMgr.Push(L, target.transform);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Rebuild(System.IntPtr L)
	{
		// Two arguments: the object itself (colon call) and the CanvasUpdate value; any other
		// count raises a Lua error.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.UI.ICanvasElement obj = (UnityEngine.UI.ICanvasElement)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.UI.ICanvasElement");
		UnityEngine.UI.CanvasUpdate arg0 = (UnityEngine.UI.CanvasUpdate)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.CanvasUpdate));
		obj.Rebuild(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LayoutComplete(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.ICanvasElement obj = (UnityEngine.UI.ICanvasElement)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.UI.ICanvasElement");
		obj.LayoutComplete();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GraphicUpdateComplete(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.ICanvasElement obj = (UnityEngine.UI.ICanvasElement)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.UI.ICanvasElement");
		obj.GraphicUpdateComplete();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsDestroyed(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.UI.ICanvasElement obj = (UnityEngine.UI.ICanvasElement)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.UI.ICanvasElement");
		bool o = obj.IsDestroyed();
		// Returning 1 tells Lua that one result, the boolean, sits on the stack.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
