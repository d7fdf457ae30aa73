// Replacement of the Lua bridge on KeraLua: LuaFunction, a C# handle on a Lua function.
// Call runs it protected and returns all its results; a Lua error becomes a LuaException with
// the message and traceback. BeginPCall / push arguments / PCall / EndPCall is the wrappers'
// way of calling it with arguments pushed by LuaScriptMgr.Push.
using KLua = KeraLua.Lua;
using LuaStatus = KeraLua.LuaStatus;
using LuaRegistry = KeraLua.LuaRegistry;

namespace LuaInterface
{
	public class LuaFunction : LuaBase
	{
		internal LuaFunction(LuaScriptMgr mgr, int reference) : base(mgr, reference)
		{
		}

		public object[] Call(params object[] args)
		{
			int top = BeginPCall();
			KLua s = mgr.Current();
			foreach (object a in args)
			{
				mgr.PushVar(s, a);
			}
			PCall(top, args.Length);
			object[] results = new object[s.GetTop() - top - 1];
			for (int i = 0; i < results.Length; i++)
			{
				results[i] = mgr.ToObject(s, top + 2 + i);
			}
			EndPCall(top);
			return results;
		}

		// Pushes the error handler and the function; returns the old top, for PCall and EndPCall.
		public int BeginPCall()
		{
			KLua s = mgr.Current();
			int top = s.GetTop();
			s.RawGetInteger(LuaRegistry.Index, mgr.refTraceback);
			PushSelf(s);
			return top;
		}

		// Calls with the nArgs values pushed since BeginPCall; a Lua error resets the stack to
		// oldTop and is thrown as a LuaException.
		public void PCall(int oldTop, int nArgs)
		{
			KLua s = mgr.Current();
			if (s.PCall(nArgs, -1, oldTop + 1) != LuaStatus.OK)
			{
				throw LuaScriptMgr.PopError(s, oldTop);
			}
		}

		// Drops the results (and everything above oldTop).
		public void EndPCall(int oldTop)
		{
			mgr.Current().SetTop(oldTop);
		}
	}
}
