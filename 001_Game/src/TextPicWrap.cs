/*
 * Binds the TextPic UI component for Lua: Register lists its callable methods and four fields,
 * with UI Text as the base for inherited members. Every field getter and setter first resolves its
 * owner through GetFieldOwner, then reads or writes one member. Setters take the new value from
 * stack slot 3, where an assignment passes it after the object and the key. New always fails, so
 * Lua only handles TextPic instances obtained elsewhere.
 */
using System;
using LuaInterface;
using UnityEngine.EventSystems;

/// <summary>
/// Exposes TextPic to Lua: its measured size, the link click and reset events, and the calls a
/// script may make on it.
/// </summary>
public class TextPicWrap
{
	static Type classType = typeof(TextPic);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetVerticesDirty", SetVerticesDirty),
			new LuaMethod("OnPointerClick", OnPointerClick),
			new LuaMethod("New", _CreateTextPic),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each LuaField pairs the key scripts index with its getter and setter; the key must match
		// exactly, including the realWidht spelling.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("realWidht", get_realWidht, set_realWidht),
			new LuaField("realHeight", get_realHeight, set_realHeight),
			new LuaField("onHrefClick", get_onHrefClick, set_onHrefClick),
			new LuaField("onResetFinish", get_onResetFinish, set_onResetFinish),
		};

		LuaScriptMgr.RegisterLib(L, "TextPic", typeof(TextPic), regs, fields, typeof(UnityEngine.UI.Text));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTextPic(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TextPic class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The TextPic in slot 1 of a field access; a plain table means an unknown member name,
	/// anything else a nil or destroyed TextPic.
	/// </summary>
	static TextPic GetFieldOwner(IntPtr L, string member)
	{
		TextPic obj = (TextPic)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + member);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil(c#) value");
			}
		}

		// Callers dereference the result at once, relying on the Lua errors above to stop a null
		// from getting this far.
		return obj;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_realWidht(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "realWidht");
		LuaScriptMgr.Push(L, obj.realWidht);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_realWidht(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "realWidht");
		// Lua numbers are doubles, so the value is narrowed to float; 1.23456789 is stored as
		// about 1.2345679.
		obj.realWidht = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_realHeight(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "realHeight");
		LuaScriptMgr.Push(L, obj.realHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_realHeight(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "realHeight");
		obj.realHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onHrefClick(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "onHrefClick");
		LuaScriptMgr.PushObject(L, obj.onHrefClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onHrefClick(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "onHrefClick");
		// Assignment replaces the event object itself, not just its listener list.
		obj.onHrefClick = (HrefClickEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(HrefClickEvent));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onResetFinish(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "onResetFinish");
		LuaScriptMgr.PushObject(L, obj.onResetFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onResetFinish(IntPtr L)
	{
		TextPic obj = GetFieldOwner(L, "onResetFinish");
		obj.onResetFinish = (UnityEngine.Events.UnityEvent)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityEvent));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVerticesDirty(IntPtr L)
	{
		// Expects only the object itself, so Lua calls it with colon syntax, as
		// obj:SetVerticesDirty().
		LuaScriptMgr.CheckArgsCount(L, 1);
		TextPic obj = (TextPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TextPic");
		obj.SetVerticesDirty();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerClick(IntPtr L)
	{
		// Two arguments, the TextPic as self and a PointerEventData, so a script can feed a click
		// in with obj:OnPointerClick(data).
		LuaScriptMgr.CheckArgsCount(L, 2);
		TextPic obj = (TextPic)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TextPic");
		PointerEventData arg0 = (PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(PointerEventData));
		obj.OnPointerClick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unity's == operator decides the result, so a destroyed TextPic equals nil, and values
		// that are not Unity objects become null through as.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
