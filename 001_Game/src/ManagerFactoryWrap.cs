/*
 * Exposes ManagerFactory to Lua as a plain .NET object. Lua can construct one with New, read the
 * static Instance, and both read and write RootGameObject. Setup, Clear, LoginMgr and the three
 * update methods each take the factory as their only argument and forward to the instance method
 * of the same name. Of these, only LoginMgr pushes a result: the LoginUtil it returns. Through
 * these wrappers, Lua code drives the factory's setup, teardown and per-frame calls.
 */
using System;
using LuaInterface;

public class ManagerFactoryWrap
{
	static Type classType = typeof(ManagerFactory);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Setup", Setup),
			new LuaMethod("Clear", Clear),
			new LuaMethod("LoginMgr", LoginMgr),
			new LuaMethod("Update", Update),
			new LuaMethod("LateUpdate", LateUpdate),
			new LuaMethod("FixedUpdate", FixedUpdate),
			new LuaMethod("New", _CreateManagerFactory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Instance is given no setter, so Lua can read it but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("RootGameObject", get_RootGameObject, set_RootGameObject),
		};

		LuaScriptMgr.RegisterLib(L, "ManagerFactory", typeof(ManagerFactory), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateManagerFactory(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments. With an empty stack it pushes a fresh ManagerFactory. Any
		// argument, as in ManagerFactory.New(1), raises an invalid-arguments error instead.
		if (count == 0)
		{
			ManagerFactory obj = new ManagerFactory();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: ManagerFactory.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no object is read from the stack.
		LuaScriptMgr.PushObject(L, ManagerFactory.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RootGameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ManagerFactory obj = (ManagerFactory)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RootGameObject");
			else
				LuaDLL.luaL_error(L, "attempt to index RootGameObject on a nil(c#) value");
		}

		LuaScriptMgr.Push(L, obj.RootGameObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RootGameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ManagerFactory obj = (ManagerFactory)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RootGameObject");
			else
				LuaDLL.luaL_error(L, "attempt to index RootGameObject on a nil(c#) value");
		}

		// Slot 1 holds the factory, and the new GameObject is read from slot 3.
		obj.RootGameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Setup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The factory is fetched with GetNetObjectSelf rather than GetUnityObjectSelf, matching
		// the plain object that _CreateManagerFactory creates with new.
		ManagerFactory obj = (ManagerFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "ManagerFactory");
		obj.Setup();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ManagerFactory obj = (ManagerFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "ManagerFactory");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginMgr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ManagerFactory obj = (ManagerFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "ManagerFactory");
		LoginUtil o = obj.LoginMgr();
		// Returning 1 tells Lua that one value, the LoginUtil, was pushed.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ManagerFactory obj = (ManagerFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "ManagerFactory");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LateUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ManagerFactory obj = (ManagerFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "ManagerFactory");
		obj.LateUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FixedUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ManagerFactory obj = (ManagerFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "ManagerFactory");
		obj.FixedUpdate();
		return 0;
	}

}
