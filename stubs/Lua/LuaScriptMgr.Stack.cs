// Replacement of the Lua bridge on KeraLua: the static stack helpers the wrappers call
// (Push*, Get*, Check*) and the conversions between Lua values and C# values.
//   Lua -> C#: nil null, boolean bool, number double, string string, table LuaTable, function
//   LuaFunction, bridge userdata its C# object.
//   C# -> Lua: numbers of every width as numbers (integers as Lua integers), enums and other
//   objects as userdata (one per object), destroyed engine objects as nil, Vector2/Vector3/
//   Quaternion as tables {x, y, z, w}, Color as {r, g, b, a}.
using System;
using System.Text;
using LuaInterface;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaType = KeraLua.LuaType;

public partial class LuaScriptMgr
{
	// ---- push ----

	// Any value, by its run-time type, as PushVarObject.
	public static void Push(IntPtr L, object value)
	{
		PushVarObject(L, value);
	}

	// Always a userdata (nil for null or a destroyed engine object).
	public static void PushObject(IntPtr L, object value)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		if (IsNull(value))
		{
			s.PushNil();
		}
		else
		{
			mgr.PushUserData(s, value);
		}
	}

	// A value type (struct) as a userdata of its boxed value.
	public static void PushValue(IntPtr L, object value)
	{
		PushObject(L, value);
	}

	public static void PushVarObject(IntPtr L, object value)
	{
		LuaScriptMgr mgr = MgrOf(L);
		mgr.PushVar(mgr.Current(), value);
	}

	// An array as a Lua sequence (1..n) of its converted elements; nil for null.
	public static void PushArray(IntPtr L, Array array)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		if (array == null)
		{
			s.PushNil();
			return;
		}
		s.CreateTable(array.Length, 0);
		for (int i = 0; i < array.Length; i++)
		{
			mgr.PushVar(s, array.GetValue(i));
			s.RawSetInteger(-2, i + 1);
		}
	}

	// ---- get ----

	// The C# object of a bridge userdata; null for any other value (a table, nil...).
	public static object GetLuaObject(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		return mgr.ToNetObject(mgr.Current(), pos);
	}

	// Any value as C#: numbers double, strings, bools, LuaTable, LuaFunction, objects.
	public static object GetVarObject(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		return mgr.ToObject(mgr.Current(), pos);
	}

	// A value of type t (or null for nil); anything else is a Lua error.
	public static object GetNetObject(IntPtr L, int pos, Type t)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		object obj = mgr.ToObject(s, pos);
		if (obj != null && !t.IsInstanceOfType(obj))
		{
			ArgError(s, pos, t.Name);
		}
		return obj;
	}

	public static UnityEngine.Object GetUnityObject(IntPtr L, int pos, Type t)
	{
		return (UnityEngine.Object)GetNetObject(L, pos, t);
	}

	// The self of a method call: an object of the type registered (or named) typeName.
	public static object GetNetObjectSelf(IntPtr L, int pos, string typeName)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		object obj = mgr.ToNetObject(s, pos);
		if (obj == null || !mgr.IsOfType(obj, typeName))
		{
			ArgError(s, pos, typeName);
		}
		return obj;
	}

	// As GetNetObjectSelf, and the engine object must not be destroyed.
	public static object GetUnityObjectSelf(IntPtr L, int pos, string typeName)
	{
		object obj = GetNetObjectSelf(L, pos, typeName);
		if (IsNull(obj))
		{
			throw new LuaException(typeName + " is null or destroyed");
		}
		return obj;
	}

	public static Type GetTypeObject(IntPtr L, int pos)
	{
		return (Type)GetNetObject(L, pos, typeof(Type));
	}

	// A string; a number is given as its string; nil is null.
	public static string GetLuaString(IntPtr L, int pos)
	{
		KLua s = StateOf(L);
		LuaType t = s.Type(pos);
		if (t == LuaType.String || t == LuaType.Number)
		{
			return ToStr(s, pos);
		}
		if (t != LuaType.Nil && t != LuaType.None)
		{
			ArgError(s, pos, "string");
		}
		return null;
	}

	public static string GetString(IntPtr L, int pos)
	{
		return GetLuaString(L, pos);
	}

	// A number (or a string that reads as one).
	public static double GetNumber(IntPtr L, int pos)
	{
		KLua s = StateOf(L);
		double? d = s.ToNumberX(pos);
		if (d == null)
		{
			ArgError(s, pos, "number");
		}
		return d.Value;
	}

	// Lua truth: false only for nil and false.
	public static bool GetBoolean(IntPtr L, int pos)
	{
		return StateOf(L).ToBoolean(pos);
	}

	// A function (null for nil); anything else is a Lua error.
	public static LuaFunction GetLuaFunction(IntPtr L, int pos)
	{
		KLua s = StateOf(L);
		LuaType t = s.Type(pos);
		if (t != LuaType.Function && t != LuaType.Nil && t != LuaType.None)
		{
			ArgError(s, pos, "function");
		}
		return ToLuaFunction(L, pos);
	}

	// The function at pos, or null if it is not one.
	public static LuaFunction ToLuaFunction(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		return s.Type(pos) == LuaType.Function ? (LuaFunction)mgr.ToObject(s, pos) : null;
	}

	public static LuaTable GetLuaTable(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		LuaType t = s.Type(pos);
		if (t == LuaType.Nil || t == LuaType.None)
		{
			return null;
		}
		if (t != LuaType.Table)
		{
			ArgError(s, pos, "table");
		}
		return (LuaTable)mgr.ToObject(s, pos);
	}

	public static UnityEngine.Vector2 GetVector2(IntPtr L, int pos)
	{
		float[] v = GetFields(L, pos, "Vector2", "x", "y");
		return new UnityEngine.Vector2(v[0], v[1]);
	}

	public static UnityEngine.Vector3 GetVector3(IntPtr L, int pos)
	{
		float[] v = GetFields(L, pos, "Vector3", "x", "y", "z");
		return new UnityEngine.Vector3(v[0], v[1], v[2]);
	}

	// Alpha is 1 when the table has no a.
	public static UnityEngine.Color GetColor(IntPtr L, int pos)
	{
		float[] v = GetFields(L, pos, "Color", "r", "g", "b", "a");
		return new UnityEngine.Color(v[0], v[1], v[2], v[3]);
	}

	// The named number fields of the table at pos (missing ones 0, a missing alpha 1).
	static float[] GetFields(IntPtr L, int pos, string typeName, params string[] names)
	{
		KLua s = StateOf(L);
		if (s.Type(pos) != LuaType.Table)
		{
			ArgError(s, pos, typeName);
		}
		int abs = s.AbsIndex(pos);
		float[] v = new float[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			PushString(s, names[i]);
			s.RawGet(abs);
			double? d = s.ToNumberX(-1);
			v[i] = d != null ? (float)d.Value : (names[i] == "a" ? 1f : 0f);
			s.Pop(1);
		}
		return v;
	}

	// A sequence of strings (numbers given as strings), or a string[] userdata; nil is null.
	public static string[] GetArrayString(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		LuaType t = s.Type(pos);
		if (t == LuaType.Table)
		{
			int abs = s.AbsIndex(pos);
			int n = (int)s.RawLen(abs);
			string[] a = new string[n];
			for (int i = 0; i < n; i++)
			{
				s.RawGetInteger(abs, i + 1);
				LuaType et = s.Type(-1);
				a[i] = et == LuaType.String || et == LuaType.Number ? ToStr(s, -1) : null;
				s.Pop(1);
			}
			return a;
		}
		return (string[])GetNetObject(L, pos, typeof(string[]));
	}

	// A sequence of numbers, each converted to T, or a T[] userdata; nil is null.
	public static T[] GetArrayNumber<T>(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		if (s.Type(pos) != LuaType.Table)
		{
			return (T[])GetNetObject(L, pos, typeof(T[]));
		}
		int abs = s.AbsIndex(pos);
		int n = (int)s.RawLen(abs);
		T[] a = new T[n];
		for (int i = 0; i < n; i++)
		{
			s.RawGetInteger(abs, i + 1);
			a[i] = (T)Convert.ChangeType(s.ToNumber(-1), typeof(T));
			s.Pop(1);
		}
		return a;
	}

	// A sequence of objects of type T, or a T[] userdata; nil is null.
	public static T[] GetArrayObject<T>(IntPtr L, int pos)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		if (s.Type(pos) != LuaType.Table)
		{
			return (T[])GetNetObject(L, pos, typeof(T[]));
		}
		int abs = s.AbsIndex(pos);
		int n = (int)s.RawLen(abs);
		T[] a = new T[n];
		for (int i = 0; i < n; i++)
		{
			s.RawGetInteger(abs, i + 1);
			a[i] = (T)mgr.ToObject(s, -1);
			s.Pop(1);
		}
		return a;
	}

	// ---- checks ----

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = StateOf(L).GetTop();
		if (n != count)
		{
			throw new LuaException("no overload takes " + n + " arguments (expected " + count + ")");
		}
	}

	// Whether the values from begin on fit these types, one each (for choosing an overload).
	public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
	{
		LuaScriptMgr mgr = MgrOf(L);
		KLua s = mgr.Current();
		for (int i = 0; i < types.Length; i++)
		{
			if (!mgr.Fits(s, begin + i, types[i]))
			{
				return false;
			}
		}
		return true;
	}

	bool Fits(KLua s, int pos, Type t)
	{
		switch (s.Type(pos))
		{
			case LuaType.None:
			case LuaType.Nil:
				return !t.IsValueType;
			case LuaType.Number:
				return t.IsPrimitive && t != typeof(bool);
			case LuaType.String:
				return t == typeof(string);
			case LuaType.Boolean:
				return t == typeof(bool);
			case LuaType.Function:
				return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
			case LuaType.UserData:
				object obj = ToNetObject(s, pos);
				return obj != null && t.IsInstanceOfType(obj);
			default:
				return false;
		}
	}

	// obj is of the type registered under name, or of an interface of that short name (as
	// ICanvasRaycastFilterWrap names its self).
	internal bool IsOfType(object obj, string name)
	{
		Type t = TypeByName(name);
		if (t != null)
		{
			return t.IsInstanceOfType(obj);
		}
		foreach (Type i in obj.GetType().GetInterfaces())
		{
			if (i.Name == name)
			{
				return true;
			}
		}
		return false;
	}

	static void ArgError(KLua s, int pos, string expected)
	{
		throw new LuaException("bad argument #" + pos + " (" + expected + " expected, got " + s.TypeName(s.Type(pos)) + ")");
	}

	// ---- conversions ----

	internal static bool IsNull(object value)
	{
		return value == null || value is UnityEngine.Object && (UnityEngine.Object)value == null;
	}

	internal static void PushString(KLua s, string value)
	{
		if (value == null)
		{
			s.PushNil();
		}
		else
		{
			s.PushBuffer(Encoding.UTF8.GetBytes(value));
		}
	}

	// The string of a string or number value (converted on a copy).
	internal static string ToStr(KLua s, int index)
	{
		s.PushCopy(index);
		string str = Encoding.UTF8.GetString(s.ToBuffer(-1, false));
		s.Pop(1);
		return str;
	}

	static void PushUInt64(KLua s, ulong value)
	{
		if (value <= long.MaxValue)
		{
			s.PushInteger((long)value);
		}
		else
		{
			s.PushNumber(value);
		}
	}

	internal void PushVar(KLua s, object value)
	{
		if (IsNull(value))
		{
			s.PushNil();
			return;
		}
		switch (value)
		{
			case string v: PushString(s, v); return;
			case bool v: s.PushBoolean(v); return;
			case int v: s.PushInteger(v); return;
			case uint v: s.PushInteger(v); return;
			case long v: s.PushInteger(v); return;
			case ulong v: PushUInt64(s, v); return;
			case short v: s.PushInteger(v); return;
			case ushort v: s.PushInteger(v); return;
			case byte v: s.PushInteger(v); return;
			case sbyte v: s.PushInteger(v); return;
			case char v: s.PushInteger(v); return;
			case float v: s.PushNumber(v); return;
			case double v: s.PushNumber(v); return;
			case decimal v: s.PushNumber((double)v); return;
			case LuaBase v: v.PushSelf(s); return;
			case UnityEngine.Vector2 v: PushFields(s, "x", v.x, "y", v.y); return;
			case UnityEngine.Vector3 v: PushFields(s, "x", v.x, "y", v.y, "z", v.z); return;
			case UnityEngine.Quaternion v: PushFields(s, "x", v.x, "y", v.y, "z", v.z, "w", v.w); return;
			case UnityEngine.Color v: PushFields(s, "r", v.r, "g", v.g, "b", v.b, "a", v.a); return;
		}
		PushUserData(s, value);
	}

	// A table of name/number pairs.
	static void PushFields(KLua s, params object[] pairs)
	{
		s.CreateTable(0, pairs.Length / 2);
		for (int i = 0; i < pairs.Length; i += 2)
		{
			s.PushNumber((float)pairs[i + 1]);
			s.SetField(-2, (string)pairs[i]);
		}
	}

	internal object ToObject(KLua s, int index)
	{
		switch (s.Type(index))
		{
			case LuaType.Boolean:
				return s.ToBoolean(index);
			case LuaType.Number:
				return s.ToNumber(index);
			case LuaType.String:
				return ToStr(s, index);
			case LuaType.Table:
				s.PushCopy(index);
				return new LuaTable(this, s.Ref(LuaRegistry.Index));
			case LuaType.Function:
				s.PushCopy(index);
				return new LuaFunction(this, s.Ref(LuaRegistry.Index));
			case LuaType.UserData:
				return ToNetObject(s, index);
			default:
				return null;
		}
	}
}
