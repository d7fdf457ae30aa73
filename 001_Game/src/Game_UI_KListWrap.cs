/*
 * Exposes Game.UI.KList to Lua scripts. Register builds one table of method callbacks and one
 * table of field getter/setter pairs, then passes both to LuaScriptMgr.RegisterLib under the name
 * "Game.UI.KList", with KContainer given as the base type. Each callback reads its receiver from
 * Lua stack slot 1 and its arguments from the slots after it. It then calls the matching KList
 * member, pushes any result, and returns the number of values it pushed. Numeric arguments arrive
 * as Lua numbers and are cast to Int32, which truncates toward zero.
 */
using System;
using LuaInterface;
using Game.UI;

public class Game_UI_KListWrap
{
	/// <summary>
	/// Cached Type object that GetClassType pushes, so Lua code can get the .NET type of KList.
	/// </summary>
	private static Type classType = typeof(Game.UI.KList);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code uses with a static callback below; "__eq" is
		// registered under the name Lua uses for its equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetPadding", SetPadding),
			new LuaMethod("SetGap", SetGap),
			new LuaMethod("SetDirection", SetDirection),
			new LuaMethod("CalculateTotalPage", CalculateTotalPage),
			new LuaMethod("RemoveItem", RemoveItem),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("New", _CreateGame_UI_KList),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// An entry with a null setter can only be read from Lua, so onSelectedIndexChanged is the
		// only field Lua can assign.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ITEM_PREFIX", get_ITEM_PREFIX, null),
			new LuaField("DEFAULT_GAP", get_DEFAULT_GAP, null),
			new LuaField("onSelectedIndexChanged", get_onSelectedIndexChanged, set_onSelectedIndexChanged),
			new LuaField("ItemList", get_ItemList, null),
		};

		LuaScriptMgr.RegisterLib(L, "Game.UI.KList", typeof(Game.UI.KList), regs, fields, typeof(Game.UI.KContainer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGame_UI_KList(IntPtr L)
	{
		// Lua cannot construct a KList, so calling New only raises a Lua error.
		LuaDLL.luaL_error(L, "Game.UI.KList class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ITEM_PREFIX(IntPtr L)
	{
		LuaScriptMgr.Push(L, Game.UI.KList.ITEM_PREFIX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFAULT_GAP(IntPtr L)
	{
		LuaScriptMgr.Push(L, Game.UI.KList.DEFAULT_GAP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onSelectedIndexChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KList obj = (Game.UI.KList)o;

		// A null receiver raises a Lua error whose text depends on what slot 1 holds: a Lua table
		// is reported as an unknown member name, and anything else as indexing a nil C# value.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onSelectedIndexChanged");
			else
				LuaDLL.luaL_error(L, "attempt to index onSelectedIndexChanged on a nil(c#) value");
		}

		LuaScriptMgr.PushObject(L, obj.onSelectedIndexChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KList obj = (Game.UI.KList)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ItemList");
			else
				LuaDLL.luaL_error(L, "attempt to index ItemList on a nil(c#) value");
		}

		LuaScriptMgr.PushObject(L, obj.ItemList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onSelectedIndexChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Game.UI.KList obj = (Game.UI.KList)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onSelectedIndexChanged");
			else
				LuaDLL.luaL_error(L, "attempt to index onSelectedIndexChanged on a nil(c#) value");
		}

		// The new value is read from slot 3 and slot 2 is skipped; it is fetched as a
		// KComponentEvent<Int32> object.
		obj.onSelectedIndexChanged = (Game.UI.KComponentEvent<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(Game.UI.KComponentEvent<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPadding(IntPtr L)
	{
		// Five slots are required: the receiver plus four integers, which are passed to SetPadding
		// in slot order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
		// The Lua number is cast to Int32, so 3.9 becomes 3 and -3.9 becomes -3.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
		obj.SetPadding(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.SetGap(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
		// The direction is fetched as a .NET object of type KListDirection, not read as a plain
		// number.
		Game.UI.KList.KListDirection arg0 = (Game.UI.KList.KListDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(Game.UI.KList.KListDirection));
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.SetDirection(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculateTotalPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
		// Slot 2 must hold a Vector2, and the integer that KList computes from it is pushed back
		// as the single result.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		System.Int32 o = obj.CalculateTotalPage(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The overload is chosen by checking the runtime types of the two slots: an item object is
		// tried first, then an Int32 index. The first match wins. Any other argument count or
		// types raises a Lua error, and nothing is pushed.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Game.UI.KList), typeof(Game.UI.KList.KListItemBase)))
		{
			Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
			Game.UI.KList.KListItemBase arg0 = (Game.UI.KList.KListItemBase)LuaScriptMgr.GetLuaObject(L, 2);
			Game.UI.KList.KListItemBase o = obj.RemoveItem(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Game.UI.KList), typeof(System.Int32)))
		{
			Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
			// This reads the number directly because CheckTypes has already matched Int32; the
			// cast truncates, so 1.5 removes index 1.
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
			Game.UI.KList.KListItemBase o = obj.RemoveItem(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Game.UI.KList.RemoveItem");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Game.UI.KList obj = (Game.UI.KList)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game.UI.KList");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// This goes through KList's indexer with the truncated index; whatever the indexer
		// returns, including null, is pushed.
		Game.UI.KList.KListItemBase o = obj[arg0];
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The 'as' cast turns any value that is not a UnityEngine.Object into null, so two such
		// values compare equal. Otherwise UnityEngine.Object's == operator decides the result.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
