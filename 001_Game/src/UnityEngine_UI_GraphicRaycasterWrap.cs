/*
 * Exposes UnityEngine.UI.GraphicRaycaster to Lua scripts through LuaScriptMgr. Register publishes
 * one method table and one field table under the class name, with BaseRaycaster as the base type.
 * Each callback reads its arguments from the Lua stack and pushes its results back. Its int return
 * value tells Lua how many results were pushed. Field accessors find the instance at stack index
 * 1, and setters take the new value from index 3.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UnityEngine_UI_GraphicRaycasterWrap
{
	/// <summary>
	/// Cached once and shared by Register and GetClassType, so both hand Lua the same Type object.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.UI.GraphicRaycaster);

	public static void Register(System.IntPtr L)
	{
		// Names in this array are the keys Lua scripts call. "__eq" is the metamethod Lua uses for
		// the == operator on wrapped instances.
		LuaMethod[] arrayFunc = new LuaMethod[]
		{
			new LuaMethod("Raycast", Raycast),
			new LuaMethod("New", _CreateUnityEngine_UI_GraphicRaycaster),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		// A null setter makes a field read-only from Lua. Of the five fields, only
		// ignoreReversedGraphics and blockingObjects can be assigned.
		LuaField[] arrayField = new LuaField[]
		{
			new LuaField("sortOrderPriority", get_sortOrderPriority, null),
			new LuaField("renderOrderPriority", get_renderOrderPriority, null),
			new LuaField("ignoreReversedGraphics", get_ignoreReversedGraphics, set_ignoreReversedGraphics),
			new LuaField("blockingObjects", get_blockingObjects, set_blockingObjects),
			new LuaField("eventCamera", get_eventCamera, null)
		};
		// Passing BaseRaycaster as the parent type lets the registration layer link this class to
		// the BaseRaycaster binding, which is where inherited members would be looked up.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.GraphicRaycaster", classType, arrayFunc, arrayField, typeof(UnityEngine.EventSystems.BaseRaycaster));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_GraphicRaycaster(IntPtr L)
	{
		// Lua code cannot construct this type through New. Calling it only raises a Lua error and
		// pushes nothing.
		LuaDLL.luaL_error(L, "UnityEngine.UI.GraphicRaycaster class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself, so Lua receives the CLR type object rather than an
		// instance. Returning 1 reports one value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sortOrderPriority(IntPtr L)
	{
		// Index 1 is the receiver, the value the field was read from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			// A plain table at index 1 means the name was looked up on a table, such as the class
			// table, rather than on a wrapped instance. That case is reported as an unknown
			// member, while any other empty receiver is reported as a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sortOrderPriority");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index sortOrderPriority on a nil(c#) value");
			}
		}
		
		// The property value is pushed as the single Lua result.
		LuaScriptMgr.Push(L, obj.sortOrderPriority);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderOrderPriority(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderOrderPriority");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index renderOrderPriority on a nil(c#) value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.renderOrderPriority);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ignoreReversedGraphics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ignoreReversedGraphics");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index ignoreReversedGraphics on a nil(c#) value");
			}
		}
		
		// A C# bool is pushed, which Lua receives as a boolean.
		LuaScriptMgr.Push(L, obj.ignoreReversedGraphics);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blockingObjects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blockingObjects");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index blockingObjects on a nil(c#) value");
			}
		}
		
		// BlockingObjects is an enum, so the value is pushed through the generic object path
		// rather than as a Lua number.
		LuaScriptMgr.Push(L, obj.blockingObjects);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eventCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eventCamera");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index eventCamera on a nil(c#) value");
			}
		}
		
		// The camera may be null, in which case the pushed value is whatever the push layer
		// produces for a null object.
		LuaScriptMgr.Push(L, obj.eventCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ignoreReversedGraphics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ignoreReversedGraphics");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index ignoreReversedGraphics on a nil(c#) value");
			}
		}
		
		// Index 3 holds the assigned value, and index 2 is not read. Returning 0 pushes nothing
		// back to Lua.
		obj.ignoreReversedGraphics = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_blockingObjects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blockingObjects");
			}
			else
			{
			    LuaDLL.luaL_error(L, "attempt to index blockingObjects on a nil(c#) value");
			}
		}
		
		// The value is fetched as a .NET object of the enum type and then cast, so Lua must pass a
		// wrapped BlockingObjects value.
		obj.blockingObjects = (UnityEngine.UI.GraphicRaycaster.BlockingObjects)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.GraphicRaycaster.BlockingObjects));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Raycast(IntPtr L)
	{
		// The receiver, the PointerEventData and the result list must all be present, for exactly
		// three arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.UI.GraphicRaycaster obj = (UnityEngine.UI.GraphicRaycaster)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.GraphicRaycaster");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult> arg1 = (System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>));
		// Hits are appended into the list Lua passed in, and nothing is pushed, so Lua reads the
		// results from its own list afterwards.
		obj.Raycast(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's equality operator, under which a destroyed object
		// compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
