// Replacement of the Lua bridge on KeraLua: LuaState, the script manager's view of its Lua
// state (`LuaScriptMgr.lua`).
using System;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaRegistryIndex = KeraLua.LuaRegistryIndex;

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

		// The global function of that name (read raw), or null.
		public LuaFunction GetFunction(string name)
		{
			KLua s = mgr.Current();
			s.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals);
			LuaTable globals = new LuaTable(mgr, s.Ref(LuaRegistry.Index));
			LuaFunction f = globals.RawGetFunc(name);
			globals.Release();
			return f;
		}
	}
}
