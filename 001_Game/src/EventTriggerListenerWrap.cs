/// <summary>
/// Exposes the EventTriggerListener component to Lua by registering a table of callable methods and
/// a table of field accessors under the Lua name EventTriggerListener. Register must run on a Lua
/// state before scripts use that name. After that, each static callback receives the state pointer,
/// reads its arguments from the Lua stack, acts on the C# object and returns how many values it
/// pushed. Field setters accept either a C# value or a Lua function; a Lua function is wrapped in a
/// closure that calls back into Lua with the event's GameObject. The method wrappers forward
/// pointer and selection events to the listener, and Lua_Eq supplies the equality metamethod.
/// </summary>
public class EventTriggerListenerWrap
{
	public EventTriggerListenerWrap()
	{
	}
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua. It is the wrapped component's type, not this
	/// wrapper's type, so scripts comparing types see EventTriggerListener.
	/// </summary>
	private static System.Type classType = typeof(EventTriggerListener);
	public static void Register(System.IntPtr L)
	{
		// Binds each Lua-visible name to a static callback. The Lua names do not have to match the
		// C# names: "New" maps to _CreateEventTriggerListener and "__eq" maps to Lua_Eq. Renaming
		// a C# method only means updating this table, but renaming a Lua-side string changes what
		// scripts must call.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Get", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.Get)),
			new LuaMethod("OnPointerClick", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnPointerClick)),
			new LuaMethod("OnPointerDown", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnPointerDown)),
			new LuaMethod("OnPointerEnter", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnPointerEnter)),
			new LuaMethod("OnPointerExit", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnPointerExit)),
			new LuaMethod("OnPointerUp", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnPointerUp)),
			new LuaMethod("OnSelect", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnSelect)),
			new LuaMethod("OnUpdateSelected", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.OnUpdateSelected)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap._CreateEventTriggerListener)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.Lua_Eq))
		};
		// Pairs each Lua field name with a getter and a setter callback. The field name
		// onUpdateSelect differs from the method name OnUpdateSelected in the table above, so keep
		// the two apart when adding entries.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("onClick", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onClick), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onClick)),
			new LuaField("onDown", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onDown), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onDown)),
			new LuaField("onEnter", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onEnter), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onEnter)),
			new LuaField("onExit", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onExit), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onExit)),
			new LuaField("onUp", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onUp), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onUp)),
			new LuaField("onSelect", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onSelect), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onSelect)),
			new LuaField("onUpdateSelect", new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.get_onUpdateSelect), new LuaInterface.LuaCSFunction(EventTriggerListenerWrap.set_onUpdateSelect))
		};
		// Registers both tables in one call and passes EventTrigger as the parent type alongside
		// the wrapped type.
		LuaScriptMgr.RegisterLib(L, "EventTriggerListener", typeof(EventTriggerListener), regs, fields, typeof(UnityEngine.EventSystems.EventTrigger));
	}

	/// <summary>
	/// Marks the callback for invocation from native code, which ahead-of-time compiled platforms
	/// need when the Lua runtime calls back into C#. Every callback below carries the same
	/// attribute for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEventTriggerListener(System.IntPtr L)
	{
		// Calling New on this type from Lua always raises an error, so scripts obtain instances
		// through Get on a GameObject instead.
		LuaInterface.LuaDLL.luaL_error(L, "EventTriggerListener class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type and reports one result to Lua.
		LuaScriptMgr.Push(L, EventTriggerListenerWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onClick(System.IntPtr L)
	{
		// Slot 1 is the value being indexed. The cast to EventTriggerListener passes a null
		// through to the check below, but it throws an InvalidCastException if slot 1 maps to a
		// different C# type.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			// Picks the error message by the Lua type of slot 1. A non-table value such as nil
			// gets the "nil(c#) value" message. A Lua table with no backing C# object gets
			// "unknown member name".
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onClick on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onClick");
			}
		}
		// Pushes the delegate currently stored in onClick and returns 1, the number of values left
		// for Lua.
		LuaScriptMgr.Push(L, eventTriggerListener.onClick);
		return 1;
	}

	/// <summary>
	/// Getter for onDown. It resolves slot 1 and chooses the error message exactly as get_onClick
	/// does, then pushes the stored delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onDown(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onDown on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onDown");
			}
		}
		LuaScriptMgr.Push(L, eventTriggerListener.onDown);
		return 1;
	}

	/// <summary>
	/// Getter for onEnter, built on the same lookup-then-push pattern. Only the field read and the
	/// member name in the messages differ.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onEnter(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onEnter on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onEnter");
			}
		}
		LuaScriptMgr.Push(L, eventTriggerListener.onEnter);
		return 1;
	}

	/// <summary>
	/// Getter for onExit. A table in slot 1 still reports an unknown member, while any other
	/// non-object value reports a nil C# value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onExit(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onExit on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onExit");
			}
		}
		LuaScriptMgr.Push(L, eventTriggerListener.onExit);
		return 1;
	}

	/// <summary>
	/// Getter for onUp, following the same shape as the other field getters and returning one
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onUp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onUp on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onUp");
			}
		}
		LuaScriptMgr.Push(L, eventTriggerListener.onUp);
		return 1;
	}

	/// <summary>
	/// Getter for onSelect. It pushes whatever delegate is stored, whether a wrapped Lua function
	/// or one set from C#.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onSelect(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onSelect on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onSelect");
			}
		}
		LuaScriptMgr.Push(L, eventTriggerListener.onSelect);
		return 1;
	}

	/// <summary>
	/// Getter for the Lua field onUpdateSelect. It reads the C# field of the same name and returns
	/// one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onUpdateSelect(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onUpdateSelect on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onUpdateSelect");
			}
		}
		LuaScriptMgr.Push(L, eventTriggerListener.onUpdateSelect);
		return 1;
	}

	/// <summary>
	/// Assignment handler for onClick. Slot 1 holds the target object and slot 3 holds the assigned
	/// value. It pushes nothing, so it returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onClick(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onClick on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onClick");
			}
		}
		// Only a Lua function needs wrapping. Any other value is converted by GetNetObject and
		// cast to VoidDelegate, and that cast throws if the converted result is some other type.
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onClick = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			// Wraps the Lua function in a closure that captures both the function and the state
			// pointer L, so each later click runs in the state that made the assignment. Plain
			// assignment replaces any earlier handler instead of adding to it.
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			eventTriggerListener.onClick = delegate(UnityEngine.GameObject param0)
			{
				// The stack top returned by BeginPCall is passed to both PCall and EndPCall. The
				// single GameObject pushed between them is why PCall gets an argument count of 1;
				// pushing a second value would need that count raised to 2.
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Setter for onDown. It uses the same slot layout as set_onClick and returns 0. A Lua function
	/// is wrapped in a new closure on every assignment.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onDown(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onDown on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onDown");
			}
		}
		// A non-function value in slot 3 goes through GetNetObject and a cast; a Lua function
		// takes the wrapping branch below.
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onDown = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			eventTriggerListener.onDown = delegate(UnityEngine.GameObject param0)
			{
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Setter for onEnter, with the same two branches as set_onClick. Only the field assigned and
	/// the member name in the messages differ.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onEnter(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onEnter on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onEnter");
			}
		}
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onEnter = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure keeps its own reference to luaFunction, so it stays callable after this
			// setter has returned.
			eventTriggerListener.onEnter = delegate(UnityEngine.GameObject param0)
			{
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Setter for onExit. The assigned value is read from slot 3, and the object to modify comes
	/// from slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onExit(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onExit on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onExit");
			}
		}
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onExit = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			eventTriggerListener.onExit = delegate(UnityEngine.GameObject param0)
			{
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Setter for onUp, using the same conversion-or-wrap choice as the other setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onUp(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onUp on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onUp");
			}
		}
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onUp = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			eventTriggerListener.onUp = delegate(UnityEngine.GameObject param0)
			{
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Setter for onSelect. The wrapping closure passes the event's GameObject as the one Lua
	/// argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onSelect(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onSelect on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onSelect");
			}
		}
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onSelect = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			eventTriggerListener.onSelect = delegate(UnityEngine.GameObject param0)
			{
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Setter for the Lua field onUpdateSelect. It assigns the C# field of the same name and
	/// returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onUpdateSelect(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
		if (eventTriggerListener == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index onUpdateSelect on a nil(c#) value");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name onUpdateSelect");
			}
		}
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			eventTriggerListener.onUpdateSelect = (EventTriggerListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.VoidDelegate));
		}
		else
		{
			LuaInterface.LuaFunction luaFunction = LuaScriptMgr.ToLuaFunction(L, 3);
			eventTriggerListener.onUpdateSelect = delegate(UnityEngine.GameObject param0)
			{
				int top = luaFunction.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				luaFunction.PCall(top, 1);
				luaFunction.EndPCall(top);
			};
		}
		return 0;
	}

	/// <summary>
	/// Requires exactly one argument and converts it to a GameObject. It then pushes the listener
	/// that EventTriggerListener.Get returns for that object, giving one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Get(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		EventTriggerListener eventTriggerListener = EventTriggerListener.Get(gameObject);
		LuaScriptMgr.Push(L, eventTriggerListener);
		return 1;
	}

	/// <summary>
	/// Lets Lua invoke the click handler directly. It requires exactly two arguments: slot 1 is the
	/// listener, resolved through GetUnityObjectSelf with the type name, and slot 2 is converted to
	/// PointerEventData. It returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		eventTriggerListener.OnPointerClick(eventData);
		return 0;
	}

	/// <summary>
	/// Forwards a pointer-down event with the same two-argument layout as OnPointerClick.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerDown(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		eventTriggerListener.OnPointerDown(eventData);
		return 0;
	}

	/// <summary>
	/// Forwards a pointer-enter event. The listener comes from slot 1 and the PointerEventData from
	/// slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerEnter(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		eventTriggerListener.OnPointerEnter(eventData);
		return 0;
	}

	/// <summary>
	/// Forwards a pointer-exit event. It returns 0 because the listener method returns nothing to
	/// pass back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerExit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		eventTriggerListener.OnPointerExit(eventData);
		return 0;
	}

	/// <summary>
	/// Forwards a pointer-up event with the same argument count check and conversions.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerUp(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		eventTriggerListener.OnPointerUp(eventData);
		return 0;
	}

	/// <summary>
	/// OnSelect takes BaseEventData rather than PointerEventData, matching the parameter type of
	/// the listener method it calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSelect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
		eventTriggerListener.OnSelect(eventData);
		return 0;
	}

	/// <summary>
	/// Forwards an update-selected event with a BaseEventData argument from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnUpdateSelected(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventTriggerListener eventTriggerListener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
		eventTriggerListener.OnUpdateSelected(eventData);
		return 0;
	}

	/// <summary>
	/// Equality metamethod registered as "__eq" and given exactly two operands.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Reads both operands with "as", so any value that is not a Unity object becomes null
		// instead of throwing.
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both variables are typed UnityEngine.Object, so Unity's overloaded == operator is used
		// rather than plain reference comparison. If neither operand is a Unity object, both are
		// null and the comparison yields true.
		bool value = obj == obj2;
		// Pushes the boolean result and returns 1 so Lua sees a single value.
		LuaScriptMgr.Push(L, value);
		return 1;
	}
}
