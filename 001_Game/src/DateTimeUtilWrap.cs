/// <summary>
/// Exposes DateTimeUtil to Lua as the "DateTimeUtil" library, with a constructor, a type getter and
/// now_millisecond. Register must run on a Lua state before scripts can call these; each callback
/// reads the Lua stack, pushes one result and returns how many values it pushed.
/// </summary>
public class DateTimeUtilWrap
{
	public DateTimeUtilWrap()
	{
	}
	static System.Type classType = typeof(DateTimeUtil);
	public static void Register(System.IntPtr L)
	{
		var regs = new[]
		{
			new LuaMethod("now_millisecond", now_millisecond),
			new LuaMethod("New", _CreateDateTimeUtil),
			new LuaMethod("GetClassType", GetClassType) 
		};
		var fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "DateTimeUtil", typeof(DateTimeUtil), regs, fields, typeof(object));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDateTimeUtil(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		// New only accepts zero arguments; anything else raises a Lua error instead of
		// constructing.
		if (count == 0)
		{
			DateTimeUtil obj = new DateTimeUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: DateTimeUtil.New");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int now_millisecond(System.IntPtr L)
	{
		// Checks that the Lua call passed zero arguments.
		LuaScriptMgr.CheckArgsCount(L, 0);
		double o = DateTimeUtil.now_millisecond();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
