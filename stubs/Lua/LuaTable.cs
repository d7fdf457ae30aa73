// Replacement of the Lua bridge on KeraLua: LuaTable, a C# handle on a Lua table.
// Indexing reads C# values (numbers as double, strings, bools, LuaTable, LuaFunction, objects,
// null for nil) and writes any C# value (numbers of every width, bools, strings, LuaTable,
// objects as userdata).
using System.Collections;
using System.Collections.Generic;
using KLua = KeraLua.Lua;
using LuaType = KeraLua.LuaType;

namespace LuaInterface
{
	public class LuaTable : LuaBase
	{
		internal LuaTable(LuaScriptMgr mgr, int reference) : base(mgr, reference)
		{
		}

		public object this[string key]
		{
			get { return Get(key); }
			set { Set(key, value); }
		}

		public object this[int key]
		{
			get { return Get(key); }
			set { Set(key, value); }
		}

		public object this[object key]
		{
			get { return Get(key); }
			set { Set(key, value); }
		}

		// The keys: 1..n of the sequence first, in order, then the others; numbers as double.
		public ICollection Keys
		{
			get
			{
				KLua s = mgr.Current();
				int top = s.GetTop();
				PushSelf(s);
				int t = s.GetTop();
				long n = s.RawLen(t);
				List<object> keys = new List<object>();
				for (long i = 1; i <= n; i++)
				{
					if (s.RawGetInteger(t, i) != LuaType.Nil)
					{
						keys.Add((double)i);
					}
					s.Pop(1);
				}
				s.PushNil();
				while (s.Next(t))
				{
					s.Pop(1);
					if (s.IsInteger(-1))
					{
						long k = s.ToInteger(-1);
						if (k >= 1 && k <= n)
						{
							continue;
						}
					}
					keys.Add(mgr.ToObject(s, -1));
				}
				s.SetTop(top);
				return keys;
			}
		}

		// The function stored under name (no metamethods), or null.
		public LuaFunction RawGetFunc(string name)
		{
			KLua s = mgr.Current();
			int top = s.GetTop();
			PushSelf(s);
			LuaScriptMgr.PushString(s, name);
			s.RawGet(-2);
			LuaFunction f = s.Type(-1) == LuaType.Function ? (LuaFunction)mgr.ToObject(s, -1) : null;
			s.SetTop(top);
			return f;
		}

		// Two handles on the same table are equal (raw equality) and hash alike (its address).
		public override bool Equals(object obj)
		{
			LuaTable other = obj as LuaTable;
			if (other == null || other.mgr != mgr)
			{
				return false;
			}
			KLua s = mgr.Current();
			PushSelf(s);
			other.PushSelf(s);
			bool same = s.RawEqual(-1, -2);
			s.Pop(2);
			return same;
		}

		public override int GetHashCode()
		{
			KLua s = mgr.Current();
			PushSelf(s);
			int hash = s.ToPointer(-1).GetHashCode();
			s.Pop(1);
			return hash;
		}

		// t[key], through the metatable if the table has one.
		object Get(object key)
		{
			return mgr.tableGet.Call(this, key)[0];
		}

		// t[key] = value, through the metatable if the table has one.
		void Set(object key, object value)
		{
			mgr.tableSet.Call(this, key, value);
		}
	}
}
