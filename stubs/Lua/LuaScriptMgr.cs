// Replacement of the Lua bridge on KeraLua: LuaScriptMgr owns a Lua state (KeraLua.Lua with the
// standard libraries), loads modules from the script folder, registers the wrappers' types and
// keeps C# objects and their userdata one to one. Global namespace, as the wrappers name it.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LuaInterface;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;
using LuaType = KeraLua.LuaType;

public partial class LuaScriptMgr
{
	// Every state ever made (kept alive: their callbacks may still come), and every C# function
	// handed to Lua, by the id its closure carries.
	static readonly List<LuaScriptMgr> s_mgrs = new List<LuaScriptMgr>();
	static readonly List<LuaCSFunction> s_functions = new List<LuaCSFunction>();

	// The two native entry points; static so the GC never collects them.
	static readonly KeraLua.LuaFunction s_dispatch = Dispatch;
	static readonly KeraLua.LuaFunction s_collect = Collect;

	// The state used last, for calls whose L is not running any more.
	static LuaScriptMgr s_lastUsed;

	public LuaState lua;

	internal KLua main;
	internal IntPtr mainPtr;
	readonly int index;

	// States of the C# callbacks now running, innermost last.
	readonly List<KLua> active = new List<KLua>();

	// C# object <-> handle; the userdata holds the handle, the weak objects table maps it back.
	readonly Dictionary<object, int> objToHandle = new Dictionary<object, int>(new ObjectComparer());
	readonly Dictionary<int, object> handleToObj = new Dictionary<int, object>();
	int nextHandle = 1;

	// Registered types: class table ref, base type, Lua name; metatable ref per pushed type.
	readonly Dictionary<Type, int> typeCls = new Dictionary<Type, int>();
	readonly Dictionary<Type, Type> typeBase = new Dictionary<Type, Type>();
	readonly Dictionary<string, Type> nameType = new Dictionary<string, Type>();
	readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();

	// Registry refs released by finalizers, freed on the Lua thread.
	internal readonly ConcurrentQueue<int> freed = new ConcurrentQueue<int>();

	// Registry refs of the bridge's Lua helpers; t[k] and t[k] = v for LuaTable.
	internal int refErr, refObjects, refGeneric, refTraceback;
	int refSetBase, refRegister, refRegisterEnum, refRegisterLib;
	internal LuaFunction tableGet, tableSet;

	public LuaScriptMgr()
	{
		main = new KLua(true);
		main.Encoding = System.Text.Encoding.UTF8;
		mainPtr = main.Handle;
		index = s_mgrs.Count;
		s_mgrs.Add(this);
		lua = new LuaState(this);

		string dir = ScriptDir();
		string path = Path.Combine(dir, "?.lua") + ";" + Path.Combine(dir, "?", "init.lua") + ";";
		main.LoadString(BridgeChunk, "=bridge");
		main.PushInteger(index);
		main.PushCClosure(s_collect, 1);
		PushString(main, path);
		PushFunction(main, AddFunction(GenericIndex));
		PushFunction(main, AddFunction(GenericNewIndex));
		PushFunction(main, AddFunction(GenericLen));
		if (main.PCall(5, 1, 0) != LuaStatus.OK)
		{
			throw PopError(main, 0);
		}
		refErr = FieldRef("ERR");
		refObjects = FieldRef("objects");
		refGeneric = FieldRef("generic");
		refTraceback = FieldRef("traceback");
		tableGet = new LuaFunction(this, FieldRef("get"));
		tableSet = new LuaFunction(this, FieldRef("set"));
		refSetBase = FieldRef("setbase");
		refRegister = FieldRef("register");
		refRegisterEnum = FieldRef("register_enum");
		refRegisterLib = FieldRef("register_lib");
		main.Pop(1);
	}

	// The one setting of the bridge: the folder modules load from ("Main.Main" is
	// <dir>/Main/Main.lua).
	static string ScriptDir()
	{
		string dir = Environment.GetEnvironmentVariable("GAME_LUA_DIR");
		return string.IsNullOrEmpty(dir) ? Path.Combine(AppContext.BaseDirectory, "Lua") : dir;
	}

	int FieldRef(string name)
	{
		main.GetField(-1, name);
		return main.Ref(LuaRegistry.Index);
	}

	// Runs require(module) and returns its result (a LuaTable for a table).
	public object Require(string module)
	{
		LuaFunction require = lua.GetFunction("require");
		object result = require.Call(module)[0];
		require.Release();
		return result;
	}

	// ---- states ----

	// The state to work on: the innermost running callback's, else the main one. A callback
	// captured by a delegate may hold an L that is no longer running (a coroutine); it is
	// never read, so such late calls land on the state that is current now.
	internal KLua Current()
	{
		KLua s = active.Count > 0 ? active[active.Count - 1] : main;
		s_lastUsed = this;
		int n;
		while (freed.TryDequeue(out n))
		{
			s.Unref(LuaRegistry.Index, n);
		}
		return s;
	}

	internal static LuaScriptMgr MgrOf(IntPtr L)
	{
		foreach (LuaScriptMgr m in s_mgrs)
		{
			if (m.mainPtr == L)
			{
				return m;
			}
		}
		foreach (LuaScriptMgr m in s_mgrs)
		{
			foreach (KLua s in m.active)
			{
				if (s.Handle == L)
				{
					return m;
				}
			}
		}
		return s_lastUsed ?? s_mgrs[s_mgrs.Count - 1];
	}

	internal static KLua StateOf(IntPtr L)
	{
		return MgrOf(L).Current();
	}

	// ---- C# functions in Lua ----

	static int AddFunction(LuaCSFunction f)
	{
		s_functions.Add(f);
		return s_functions.Count - 1;
	}

	// A C closure calling function id of this state (the bridge wraps it before Lua sees it).
	void PushFunction(KLua s, int id)
	{
		s.PushInteger(id);
		s.PushInteger(index);
		s.PushCClosure(s_dispatch, 2);
	}

	// The trampoline: runs the C# function; an exception comes back as (ERR, message), which
	// the Lua-side wrapper raises as a Lua error.
	static int Dispatch(IntPtr L)
	{
		KLua s = KLua.FromIntPtr(L);
		LuaCSFunction f = s_functions[(int)s.ToInteger(KLua.UpValueIndex(1))];
		LuaScriptMgr mgr = s_mgrs[(int)s.ToInteger(KLua.UpValueIndex(2))];
		mgr.active.Add(s);
		try
		{
			return f(L);
		}
		catch (Exception e)
		{
			s.RawGetInteger(LuaRegistry.Index, mgr.refErr);
			PushString(s, e is LuaException ? e.Message : e.ToString());
			return 2;
		}
		finally
		{
			mgr.active.RemoveAt(mgr.active.Count - 1);
		}
	}

	// __gc of every userdata: forgets its handle (the object may live on in C#).
	static int Collect(IntPtr L)
	{
		KLua s = KLua.FromIntPtr(L);
		LuaScriptMgr mgr = s_mgrs[(int)s.ToInteger(KLua.UpValueIndex(1))];
		if (s.Type(1) == LuaType.UserData)
		{
			int h = Marshal.ReadInt32(s.ToUserData(1));
			object obj;
			if (mgr.handleToObj.TryGetValue(h, out obj))
			{
				mgr.handleToObj.Remove(h);
				int cur;
				if (mgr.objToHandle.TryGetValue(obj, out cur) && cur == h)
				{
					mgr.objToHandle.Remove(obj);
				}
			}
		}
		return 0;
	}

	// ---- values whose type has no wrapper ----

	// __index: an element of an array or list by its index, else a public field or property by
	// name (nil if there is none); the value is pushed as any other.
	static int GenericIndex(IntPtr L)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		object obj = mgr.ToNetObject(s, 1);
		if (obj is IList && s.Type(2) == LuaType.Number)
		{
			mgr.PushVar(s, ((IList)obj)[(int)s.ToNumber(2)]);
			return 1;
		}
		string name = GetLuaString(L, 2);
		FieldInfo f = obj.GetType().GetField(name);
		PropertyInfo p = f == null ? obj.GetType().GetProperty(name) : null;
		mgr.PushVar(s, f != null ? f.GetValue(obj) : p != null && p.GetIndexParameters().Length == 0 ? p.GetValue(obj) : null);
		return 1;
	}

	// __newindex: a public field by name; a number is converted to the field's type.
	static int GenericNewIndex(IntPtr L)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		object obj = mgr.ToNetObject(s, 1);
		string name = GetLuaString(L, 2);
		FieldInfo f = obj.GetType().GetField(name);
		if (f == null)
		{
			throw new LuaException("field " + name + " does not exist");
		}
		object v = mgr.ToObject(s, 3);
		f.SetValue(obj, v is double ? Convert.ChangeType(v, f.FieldType) : v);
		return 0;
	}

	// __len: the count of an array or collection.
	static int GenericLen(IntPtr L)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		s.PushInteger(((ICollection)mgr.ToNetObject(s, 1)).Count);
		return 1;
	}

	// ---- registration ----

	// A class: its methods (and metamethods such as __eq) on the class table, which is also the
	// metatable of its instances; fields through getters and setters; then the base type's.
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		int top = s.GetTop();
		s.RawGetInteger(LuaRegistry.Index, mgr.refRegister);
		PushString(s, libName);
		mgr.PushFunctionTable(s, regs);
		s.NewTable();
		s.NewTable();
		foreach (LuaField f in fields)
		{
			if (f.getter != null)
			{
				PushString(s, f.name);
				mgr.PushFunction(s, AddFunction(f.getter));
				s.RawSet(-4);
			}
			if (f.setter != null)
			{
				PushString(s, f.name);
				mgr.PushFunction(s, AddFunction(f.setter));
				s.RawSet(-3);
			}
		}
		if (s.PCall(4, 1, 0) != LuaStatus.OK)
		{
			throw PopError(s, top);
		}
		int cls;
		if (mgr.typeCls.TryGetValue(t, out cls))
		{
			s.Unref(LuaRegistry.Index, cls);
		}
		mgr.typeCls[t] = s.Ref(LuaRegistry.Index);
		mgr.typeBase[t] = baseType;
		mgr.nameType[libName] = t;
		mgr.metaCache.Clear();
		mgr.LinkBases(s);
		s.SetTop(top);
	}

	// An enum: a table of its values (each getter is called once), plus IntToEnum.
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
	{
		LuaScriptMgr mgr = MgrOf(L);
		mgr.RegisterTable(mgr.refRegisterEnum, libName, regs);
		mgr.nameType[libName] = t;
	}

	// A plain table of functions.
	public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
	{
		LuaScriptMgr mgr = MgrOf(L);
		mgr.RegisterTable(mgr.refRegisterLib, libName, regs);
	}

	void RegisterTable(int refFn, string libName, LuaMethod[] regs)
	{
		KLua s = Current();
		int top = s.GetTop();
		s.RawGetInteger(LuaRegistry.Index, refFn);
		PushString(s, libName);
		PushFunctionTable(s, regs);
		if (s.PCall(2, 0, 0) != LuaStatus.OK)
		{
			throw PopError(s, top);
		}
		s.SetTop(top);
	}

	void PushFunctionTable(KLua s, LuaMethod[] regs)
	{
		s.NewTable();
		foreach (LuaMethod m in regs)
		{
			PushString(s, m.name);
			PushFunction(s, AddFunction(m.func));
			s.RawSet(-3);
		}
	}

	// Each registered type's base class table: its nearest registered ancestor, from the base
	// type given at registration (types may register in any order).
	void LinkBases(KLua s)
	{
		foreach (KeyValuePair<Type, int> e in typeCls)
		{
			s.RawGetInteger(LuaRegistry.Index, refSetBase);
			s.RawGetInteger(LuaRegistry.Index, e.Value);
			int baseCls = 0;
			for (Type b = typeBase[e.Key]; b != null && baseCls == 0; b = b.BaseType)
			{
				if (b != e.Key)
				{
					typeCls.TryGetValue(b, out baseCls);
				}
			}
			if (baseCls != 0)
			{
				s.RawGetInteger(LuaRegistry.Index, baseCls);
			}
			else
			{
				s.PushNil();
			}
			s.Call(2, 0);
		}
	}

	// The metatable for instances of t: its registered class, else the nearest registered base
	// class, else a registered interface it implements, else the generic one.
	int MetaFor(Type t)
	{
		int meta;
		if (metaCache.TryGetValue(t, out meta))
		{
			return meta;
		}
		for (Type b = t; b != null && meta == 0; b = b.BaseType)
		{
			typeCls.TryGetValue(b, out meta);
		}
		if (meta == 0)
		{
			foreach (KeyValuePair<Type, int> e in typeCls)
			{
				if (e.Key.IsInterface && e.Key.IsAssignableFrom(t))
				{
					meta = e.Value;
					break;
				}
			}
		}
		if (meta == 0)
		{
			meta = refGeneric;
		}
		metaCache[t] = meta;
		return meta;
	}

	// ---- objects ----

	// The userdata of obj: the same one while Lua still holds it, else a new one.
	internal void PushUserData(KLua s, object obj)
	{
		int h;
		if (objToHandle.TryGetValue(obj, out h))
		{
			s.RawGetInteger(LuaRegistry.Index, refObjects);
			if (s.RawGetInteger(-1, h) != LuaType.Nil)
			{
				s.Remove(-2);
				return;
			}
			s.Pop(2);
		}
		h = nextHandle++;
		objToHandle[obj] = h;
		handleToObj[h] = obj;
		IntPtr block = s.NewUserData(4);
		Marshal.WriteInt32(block, h);
		s.RawGetInteger(LuaRegistry.Index, MetaFor(obj.GetType()));
		s.SetMetaTable(-2);
		s.RawGetInteger(LuaRegistry.Index, refObjects);
		s.PushCopy(-2);
		s.RawSetInteger(-2, h);
		s.Pop(1);
	}

	// The C# object of the userdata at index, or null for anything else.
	internal object ToNetObject(KLua s, int index)
	{
		if (s.Type(index) != LuaType.UserData)
		{
			return null;
		}
		index = s.AbsIndex(index);
		int h = Marshal.ReadInt32(s.ToUserData(index));
		object obj;
		if (!handleToObj.TryGetValue(h, out obj))
		{
			return null;
		}
		s.RawGetInteger(LuaRegistry.Index, refObjects);
		s.RawGetInteger(-1, h);
		bool same = s.RawEqual(-1, index);
		s.Pop(2);
		return same ? obj : null;
	}

	internal Type TypeByName(string name)
	{
		Type t;
		nameType.TryGetValue(name, out t);
		return t;
	}

	// Error message at the top (from a pcall): pops down to top and makes the exception.
	internal static LuaException PopError(KLua s, int top)
	{
		byte[] b = s.ToBuffer(-1, false);
		string msg = b == null ? "(error object is a " + s.TypeName(-1) + " value)" : System.Text.Encoding.UTF8.GetString(b);
		s.SetTop(top);
		return new LuaException(msg);
	}

	// Boxed values are one object per value; everything else is one object per reference.
	sealed class ObjectComparer : IEqualityComparer<object>
	{
		public new bool Equals(object a, object b)
		{
			return a is ValueType ? a.Equals(b) : ReferenceEquals(a, b);
		}

		public int GetHashCode(object o)
		{
			return o is ValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
		}
	}
}
