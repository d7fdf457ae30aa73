/*
 * Binds UIViewport for Lua: Register lists four read-write fields, a camera, a float and two
 * transforms, with MonoBehaviour as base. Every getter and setter first resolves the viewport
 * through GetFieldOwner and then touches one member, with setters taking the new value from slot
 * 3. New always errors, so scripts work only on viewports that already exist.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UIViewportWrap
{
	static Type classType = typeof(UIViewport);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIViewport),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("sourceCamera", get_sourceCamera, set_sourceCamera),
			new LuaField("fullSize", get_fullSize, set_fullSize),
			new LuaField("topLeft", get_topLeft, set_topLeft),
			new LuaField("bottomRight", get_bottomRight, set_bottomRight),
		};

		LuaScriptMgr.RegisterLib(L, "UIViewport", typeof(UIViewport), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIViewport(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIViewport class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The viewport in slot 1 of a field access; a plain table means an unknown member name,
	/// anything else a nil or destroyed viewport.
	/// </summary>
	static UIViewport GetFieldOwner(IntPtr L, string member)
	{
		UIViewport obj = (UIViewport)LuaScriptMgr.GetLuaObject(L, 1);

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

		// Callers use the result without a null check, relying on the Lua errors above to end the
		// call when no viewport was found.
		return obj;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sourceCamera(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "sourceCamera");
		LuaScriptMgr.Push(L, obj.sourceCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sourceCamera(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "sourceCamera");
		// Unlike the float field, object-typed fields are read through GetUnityObject with the
		// expected type.
		obj.sourceCamera = (Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fullSize(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "fullSize");
		LuaScriptMgr.Push(L, obj.fullSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fullSize(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "fullSize");
		// Lua numbers are doubles; the float cast keeps about seven significant digits, so
		// 0.123456789 becomes about 0.1234568.
		obj.fullSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_topLeft(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "topLeft");
		LuaScriptMgr.Push(L, obj.topLeft);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_topLeft(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "topLeft");
		obj.topLeft = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bottomRight(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "bottomRight");
		LuaScriptMgr.Push(L, obj.bottomRight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bottomRight(IntPtr L)
	{
		UIViewport obj = GetFieldOwner(L, "bottomRight");
		obj.bottomRight = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A destroyed viewport compares equal to nil, because Unity's == operator treats destroyed
		// objects as null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
