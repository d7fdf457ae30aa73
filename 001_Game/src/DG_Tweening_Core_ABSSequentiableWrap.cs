/*
 * Exposes the DG.Tweening.Core.ABSSequentiable type to Lua. Register binds a New entry that only
 * raises a Lua error, and a GetClassType entry that pushes the cached System.Type.
 */
using LuaInterface;

public class DG_Tweening_Core_ABSSequentiableWrap
{
	public DG_Tweening_Core_ABSSequentiableWrap()
	{
	}

	static System.Type classType = typeof(DG.Tweening.Core.ABSSequentiable);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", _CreateDG_Tweening_Core_ABSSequentiable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "DG.Tweening.Core.ABSSequentiable", typeof(DG.Tweening.Core.ABSSequentiable), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDG_Tweening_Core_ABSSequentiable(System.IntPtr L)
	{
		// Scripts cannot construct this type, so any call to New fails here with this message.
		LuaDLL.luaL_error(L, "DG.Tweening.Core.ABSSequentiable class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// The return value of 1 tells Lua that one result, the Type, is on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
