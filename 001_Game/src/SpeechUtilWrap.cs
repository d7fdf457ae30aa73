/// <summary>
/// Exposes SpeechUtil's static members to Lua by registering a library table named "SpeechUtil"
/// whose entries point at the callbacks below. Register must run on a Lua state before Lua code can
/// use them. Each callback reads its arguments from the Lua stack, calls SpeechUtil, pushes any
/// result and returns how many values it pushed. The static callLuaDelegate is the one piece of
/// shared state: Lua can read it, or assign either a Lua function, which is wrapped in a C#
/// delegate, or a .NET delegate object.
/// </summary>
public class SpeechUtilWrap
{
	public SpeechUtilWrap()
	{
	}
	/// <summary>
	/// Cached once so GetClassType can push the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(SpeechUtil);
	public static void Register(System.IntPtr L)
	{
		// Each string is the key Lua code uses to reach the paired callback; "New" maps to the
		// constructor wrapper.
		LuaMethod[] reg = new LuaMethod[]{
		new LuaMethod("Init", Init),
		new LuaMethod("StartSpeech", StartSpeech),
		new LuaMethod("ConverVoice", ConverVoice),
		new LuaMethod("PlayVoice", PlayVoice),
		new LuaMethod("StopSpeech", StopSpeech),
		new LuaMethod("UploadVoice", UploadVoice),
		new LuaMethod("DownloadVoice", DownloadVoice),
		new LuaMethod("New", _CreateSpeechUtil),
		new LuaMethod("GetClassType", GetClassType),
			};
		LuaField[] field = new LuaField[]{
		new LuaField("callLuaDelegate", get_callLuaDelegate, set_callLuaDelegate),
			};
		// Registers the methods and the field together, with System.Object as the base type.
		LuaScriptMgr.RegisterLib(L, "SpeechUtil", typeof(SpeechUtil), reg, field, typeof(System.Object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSpeechUtil(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		// Only a call with zero arguments constructs an object; any argument count above zero
		// raises a Lua error.
		if (count == 0)
		{
			SpeechUtil obj = new SpeechUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SpeechUtil.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_callLuaDelegate(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, SpeechUtil.callLuaDelegate);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_callLuaDelegate(System.IntPtr L)
	{
		// The assigned value is read from stack index 3.
		LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 3);
		
		// A value that is not a Lua function is converted as a .NET object of type
		// SpeechUtil.CallLuaDelegate.
		if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			SpeechUtil.callLuaDelegate = (SpeechUtil.CallLuaDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(SpeechUtil.CallLuaDelegate));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The delegate captures both func and the state L from this setter call. On each
			// invocation it pushes its two strings and calls the Lua function with 2 arguments.
			SpeechUtil.callLuaDelegate = (string param0,string param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top,2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Init(System.IntPtr L)
	{
		// CheckArgsCount requires the exact count; here that means no arguments.
		LuaScriptMgr.CheckArgsCount(L, 0);
		SpeechUtil.Init();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartSpeech(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		SpeechUtil.StartSpeech(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ConverVoice(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		byte[] o = SpeechUtil.ConverVoice(arg0);
		// The byte array goes back to Lua as a single value, so this wrapper returns 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayVoice(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SpeechUtil.PlayVoice(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopSpeech(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SpeechUtil.StopSpeech();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UploadVoice(System.IntPtr L)
	{
		// The four strings are read from stack positions 1 to 4 and passed in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		SpeechUtil.UploadVoice(arg0,arg1,arg2,arg3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DownloadVoice(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		SpeechUtil.DownloadVoice(arg0,arg1,arg2);
		return 0;
	}
}
