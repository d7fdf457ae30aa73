// Replacement of the Lua bridge on KeraLua: LuaState, the script manager's view of its Lua
// state (`LuaScriptMgr.lua`).
using System;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaRegistryIndex = KeraLua.LuaRegistryIndex;
using LuaType = KeraLua.LuaType;

namespace LuaInterface
{
	public class LuaState
	{
		readonly LuaScriptMgr mgr;

		internal LuaState(LuaScriptMgr mgr)
		{
			this.mgr = mgr;
		}

		// The main state, the L a host passes to a wrapper's Register or to LuaBinder.Bind.
		public IntPtr L
		{
			get { return mgr.mainPtr; }
		}

		public LuaTable NewTable()
		{
			KLua s = mgr.Current();
			s.NewTable();
			return new LuaTable(mgr, s.Ref(LuaRegistry.Index));
		}

		public object Require(string module)
		{
			return mgr.Require(module);
		}

		// The global function at a dotted name (read raw), or null.
		public LuaFunction GetFunction(string name)
		{
			KLua s = mgr.Current();
			int top = s.GetTop();
			s.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals);
			foreach (string part in name.Split('.'))
			{
				if (s.Type(-1) != LuaType.Table)
				{
					s.SetTop(top);
					return null;
				}
				LuaScriptMgr.PushString(s, part);
				s.RawGet(-2);
				s.Remove(-2);
			}
			LuaFunction f = s.Type(-1) == LuaType.Function ? new LuaFunction(mgr, s.Ref(LuaRegistry.Index)) : null;
			s.SetTop(top);
			return f;
		}
	}
}
