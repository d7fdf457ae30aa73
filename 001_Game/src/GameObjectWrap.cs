/*
 * Binds UnityEngine.GameObject for Lua. Register installs the methods and the name, activeSelf and
 * transform fields. The field getters and the setter read slot 1 through GetFieldOwner, while the
 * methods take self from GetUnityObjectSelf with the expected type name. Each function pushes its
 * results and returns how many it pushed: 1 for values, and 0 for the setter and SetActive.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for UnityEngine.GameObject: its name, active flag and transform, Find, and adding or
/// getting a component by the Type that a wrapper's GetClassType returns.
/// </summary>
public class GameObjectWrap
{
	static Type classType = typeof(UnityEngine.GameObject);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("Find", Find),
			new LuaMethod("AddComponent", AddComponent),
			new LuaMethod("GetComponent", GetComponent),
			new LuaMethod("New", _CreateGameObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", get_name, set_name),
			new LuaField("activeSelf", get_activeSelf, null),
			new LuaField("transform", get_transform, null),
		};

		// Object is passed as GameObject's base type, as the Component wrapper also does.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.GameObject", typeof(UnityEngine.GameObject), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameObject(IntPtr L)
	{
		// No argument gives "New Game Object"; one string names the object.
		int count = LuaDLL.lua_gettop(L);

		// lua_gettop gives the argument count. For GameObject.New("Hero"), count is 1 and slot 1
		// is a string, so the second branch builds an object named Hero.
		if (count == 0)
		{
			UnityEngine.GameObject obj = new UnityEngine.GameObject();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			// GetString reads slot 1, which the CheckTypes test on the line above has checked
			// against string.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			UnityEngine.GameObject obj = new UnityEngine.GameObject(arg0);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			// Two or more arguments end here, as does a single argument that fails the string
			// check.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The object whose field is read or set; a plain table or a released object is a script error.
	/// </summary>
	static UnityEngine.GameObject GetFieldOwner(IntPtr L, string member)
	{
		// Cast before the null test: a null passes the cast, but a non-null object of another type
		// throws InvalidCastException.
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			// luaL_error does not return, so every path that reaches the return below has a
			// non-null obj.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + member);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil(c#) value");
			}
		}

		return obj;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		UnityEngine.GameObject obj = GetFieldOwner(L, "name");
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activeSelf(IntPtr L)
	{
		UnityEngine.GameObject obj = GetFieldOwner(L, "activeSelf");
		LuaScriptMgr.Push(L, obj.activeSelf);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_transform(IntPtr L)
	{
		UnityEngine.GameObject obj = GetFieldOwner(L, "transform");
		LuaScriptMgr.Push(L, obj.transform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		UnityEngine.GameObject obj = GetFieldOwner(L, "name");
		// The new value is read from stack slot 3; slot 2 is not read here.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Methods take self through GetUnityObjectSelf with a type name. GetFieldOwner is used
		// only by the field accessors.
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		// The boolean from slot 2 becomes the object's own active flag, which activeSelf then
		// reads back.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		// Only active objects are found; none gives nil.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = UnityEngine.GameObject.Find(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		// The Type comes from slot 2, for example the value a script got from
		// Game.UI.KButton.GetClassType(), and AddComponent adds a component of that type.
		Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		// AddComponent(Type) returns the new component typed as Component, and it is pushed back
		// as the single result.
		UnityEngine.Component o = obj.AddComponent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponent(IntPtr L)
	{
		// The first live component of that type (or a subclass); none gives nil.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = obj.GetComponent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Compares with Unity's == on both slots; non-Unity values become null through the as
		// casts before the comparison.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
