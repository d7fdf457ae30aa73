// Replacement of the Lua bridge on KeraLua: LuaBase, a C# handle on a Lua value kept in the
// registry (the base of LuaTable and LuaFunction).
using System;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;

namespace LuaInterface
{
	public abstract class LuaBase : IDisposable
	{
		internal readonly LuaScriptMgr mgr;
		internal int reference;

		internal LuaBase(LuaScriptMgr mgr, int reference)
		{
			this.mgr = mgr;
			this.reference = reference;
		}

		// A handle never released is freed by the state later, on its own thread.
		~LuaBase()
		{
			if (reference > 0)
			{
				mgr.freed.Enqueue(reference);
			}
		}

		// Lets Lua collect the value; the handle is unusable afterwards.
		public void Release()
		{
			if (reference > 0)
			{
				mgr.Current().Unref(LuaRegistry.Index, reference);
				reference = 0;
			}
			GC.SuppressFinalize(this);
		}

		public void Dispose()
		{
			Release();
		}

		internal void PushSelf(KLua s)
		{
			if (reference <= 0)
			{
				throw new LuaException("the Lua value was released");
			}
			s.RawGetInteger(LuaRegistry.Index, reference);
		}
	}
}
