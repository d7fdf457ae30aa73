/*
 * Binds Game.UI.KButton for Lua, with UnityEngine.UI.Button passed as the base type. Register
 * lists the methods and the interactable field. Each method first fetches the button from slot 1
 * through GetSelf, converts the rest of the stack and forwards to the KButton member of the same
 * name. Click listeners go through GetClickCallback, which wraps a Lua function in a C# callback
 * that re-enters the Lua state L when the button fires.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.EventSystems;
using Game.UI;

/// <summary>
/// Exposes KButton to Lua: its click listeners, pointer handlers, children and interactable.
/// </summary>
public class Game_UI_KButtonWrap
{
	static Type classType = typeof(KButton);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddButtonClickListener", AddButtonClickListener),
			new LuaMethod("RemoveButtonClickListener", RemoveButtonClickListener),
			new LuaMethod("OnClickButton", OnClickButton),
			new LuaMethod("OnPointerDown", OnPointerDown),
			new LuaMethod("OnPointerUp", OnPointerUp),
			new LuaMethod("OnPointerEnter", OnPointerEnter),
			new LuaMethod("OnPointerExit", OnPointerExit),
			new LuaMethod("GetChild", GetChild),
			new LuaMethod("GetStateChangeableChildren", GetStateChangeableChildren),
			new LuaMethod("New", _CreateGame_UI_KButton),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("interactable", get_interactable, set_interactable),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KButton", typeof(KButton), regs, fields, typeof(UnityEngine.UI.Button));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_KButton(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Game.UI.KButton class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static KButton GetSelf(IntPtr L)
	{
		// Every method takes self from slot 1 through here, so its own arguments start at slot 2.
		return (KButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KButton");
	}

	/// <summary>
	/// A Lua function becomes a callback that runs it protected with the object given beside it;
	/// anything else must already be an OnClickButtonCallBack.
	/// </summary>
	static OnClickButtonCallBack GetClickCallback(IntPtr L, int pos)
	{
		// Anything other than a Lua function in that slot, such as a callback object already held
		// on the C# side, is fetched as a .NET object and cast.
		if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TFUNCTION)
		{
			return (OnClickButtonCallBack)LuaScriptMgr.GetNetObject(L, pos, typeof(OnClickButtonCallBack));
		}

		// The lambda below captures both this LuaFunction and L, the state this call came in on.
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, pos);
		// Each call builds a new closure. Two wraps of the same Lua function are distinct delegate
		// instances and do not compare equal.
		return (param0) =>
		{
			// top from BeginPCall is passed to both PCall and EndPCall, so the call is framed by
			// one stack position; the 1 in PCall matches the single value pushed by PushVarObject.
			int top = func.BeginPCall();
			LuaScriptMgr.PushVarObject(L, param0);
			func.PCall(top, 1);
			func.EndPCall(top);
		};
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_interactable(IntPtr L)
	{
		// Same slot-1 checks as the Component getters: a table gets the unknown-member message,
		// any other value the nil message, and luaL_error does not return.
		KButton obj = (KButton)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name interactable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index interactable on a nil(c#) value");
			}
		}

		LuaScriptMgr.Push(L, obj.interactable);
		return 1;
	}

	/// <summary>
	/// Setting it also shows the "normal" or "disable" state, as KButton.interactable does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_interactable(IntPtr L)
	{
		KButton obj = (KButton)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name interactable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index interactable on a nil(c#) value");
			}
		}

		// The new value is read from stack slot 3, as in the other field setters.
		obj.interactable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// btn:AddButtonClickListener(func, obj): on each click func(obj) runs; obj is also the key
	/// that RemoveButtonClickListener removes by, and a second listener with the same key is
	/// refused with a warning.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonClickListener(IntPtr L)
	{
		// Three arguments are expected: self, the callback and the key object. In
		// btn:AddButtonClickListener(f, obj), the colon call supplies btn as slot 1, f as slot 2
		// and obj as slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		KButton obj = GetSelf(L);
		OnClickButtonCallBack arg0 = GetClickCallback(L, 2);
		// The key in slot 3 is read as a plain object, with no type check in this wrapper.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.AddButtonClickListener(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveButtonClickListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		KButton obj = GetSelf(L);
		// A Lua function in slot 2 is wrapped again here, so the delegate passed on is new and
		// does not equal the one given to AddButtonClickListener.
		OnClickButtonCallBack arg0 = GetClickCallback(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.RemoveButtonClickListener(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		KButton obj = GetSelf(L);
		// Runs the button's click handling from script, with no pointer event involved.
		obj.OnClickButton();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		KButton obj = GetSelf(L);
		// Slot 2 is fetched as an existing PointerEventData object. This method and the three
		// pointer methods after it pass that object unchanged to KButton's matching handler.
		PointerEventData arg0 = (PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(PointerEventData));
		obj.OnPointerDown(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		KButton obj = GetSelf(L);
		PointerEventData arg0 = (PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(PointerEventData));
		obj.OnPointerUp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		KButton obj = GetSelf(L);
		PointerEventData arg0 = (PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(PointerEventData));
		obj.OnPointerEnter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		KButton obj = GetSelf(L);
		PointerEventData arg0 = (PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(PointerEventData));
		obj.OnPointerExit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		KButton obj = GetSelf(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The name in slot 2 goes to KButton.GetChild, and its GameObject result is pushed as the
		// single return value.
		UnityEngine.GameObject o = obj.GetChild(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStateChangeableChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		KButton obj = GetSelf(L);
		List<IStateChangeable> o = obj.GetStateChangeableChildren();
		// The list is pushed as a single object with PushObject, the same call the LabelPool
		// wrapper uses for new instances.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == compares the two buttons by object identity; a destroyed button compares
		// equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
