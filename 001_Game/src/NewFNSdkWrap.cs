/*
 * Exposes the static NewFNSdk API to Lua scripts through LuaInterface bindings. Register builds a
 * table of Lua-callable functions and one field accessor, then hands them to
 * LuaScriptMgr.RegisterLib under the Lua name "NewFNSdk". Each function checks its argument count
 * first, reads its arguments from the Lua stack by position, forwards them to the matching static
 * NewFNSdk method, and returns how many values it pushed back. The callLuaDelegate field runs the
 * other way: Lua assigns a function or delegate, and any C# call to NewFNSdk.callLuaDelegate
 * passes two values that arrive in Lua as arguments. Register must run on a Lua state before
 * scripts can reach any of these.
 */
using System;
using LuaInterface;

public class NewFNSdkWrap
{
	public NewFNSdkWrap() {}
	/// <summary>
	/// Cached once per process and handed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(NewFNSdk);
	public static void Register(IntPtr L)
	{
		// Each string is the key scripts use on the NewFNSdk table, so renaming one breaks every
		// script that calls it, and "New" maps to _CreateNewFNSdk rather than to a method of that
		// name.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Init", Init),
			new LuaMethod("IsSupportFunction", IsSupportFunction),
			new LuaMethod("SetDebug", SetDebug),
			new LuaMethod("GetPlatform", GetPlatform),
			new LuaMethod("Login", Login),
			new LuaMethod("SetOauthData", SetOauthData),
			new LuaMethod("Pay", Pay),
			new LuaMethod("ShowUserCenter", ShowUserCenter),
			new LuaMethod("ShowGameCenter", ShowGameCenter),
			new LuaMethod("ShowBBS", ShowBBS),
			new LuaMethod("ShowExitDialog", ShowExitDialog),
			new LuaMethod("ShowFloatBar", ShowFloatBar),
			new LuaMethod("HideFloatBar", HideFloatBar),
			new LuaMethod("Logout", Logout),
			new LuaMethod("ReleaseSDKAndExitApp", ReleaseSDKAndExitApp),
			new LuaMethod("CheckUpdate", CheckUpdate),
			new LuaMethod("QihooRegRealName", QihooRegRealName),
			new LuaMethod("QihooQueryAntiAddiction", QihooQueryAntiAddiction),
			new LuaMethod("UcShowVipPage", UcShowVipPage),
			new LuaMethod("MomoGetFriendList", MomoGetFriendList),
			new LuaMethod("MomoGetUserInfo", MomoGetUserInfo),
			new LuaMethod("MomoGetOtherUserInfo", MomoGetOtherUserInfo),
			new LuaMethod("MomoGetShareWithUiItent", MomoGetShareWithUiItent),
			new LuaMethod("MomoShareToFeed", MomoShareToFeed),
			new LuaMethod("MomoShareToFriend", MomoShareToFriend),
			new LuaMethod("MomoShowUserCenterLogo", MomoShowUserCenterLogo),
			new LuaMethod("MomoHideUserCenterLogo", MomoHideUserCenterLogo),
			new LuaMethod("MomoShowUserCenter", MomoShowUserCenter),
			new LuaMethod("MomoFeedback", MomoFeedback),
			new LuaMethod("LogLoginFinish", LogLoginFinish),
			new LuaMethod("LogSelectServer", LogSelectServer),
			new LuaMethod("LogCreateRole", LogCreateRole),
			new LuaMethod("LogEnterGame", LogEnterGame),
			new LuaMethod("LogRoleLevel", LogRoleLevel),
			new LuaMethod("New", _CreateNewFNSdk),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The single entry lets scripts read and assign the static NewFNSdk.callLuaDelegate as if
		// it were a field, through the getter and setter below.
		LuaField[] fields = new LuaField[]{
			new LuaField("callLuaDelegate", get_callLuaDelegate, set_callLuaDelegate),
		};

		// Binds everything under the global name "NewFNSdk" with object as the base type.
		LuaScriptMgr.RegisterLib(L, "NewFNSdk", typeof(NewFNSdk), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNewFNSdk(IntPtr L)
	{
		// lua_gettop returns how many arguments the script passed, and the constructor accepts
		// only zero.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			NewFNSdk obj = new NewFNSdk();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Passing any arguments, for example NewFNSdk.New(1), raises a Lua error naming
			// NewFNSdk.New instead of building an object.
			LuaDLL.luaL_error(L, "invalid arguments to method: NewFNSdk.New");
		}

		return 0;
	}

	/// <summary>
	/// Convert C# Class To lua
	/// </summary>
	/// <param name="L">lua状态描述入口</param>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_callLuaDelegate(IntPtr L)
	{
		// The cast to Delegate makes Push take its delegate overload for the static field's
		// current value.
		LuaScriptMgr.Push(L, (Delegate)NewFNSdk.callLuaDelegate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_callLuaDelegate(IntPtr L)
	{
		// The value being assigned is read from stack slot 3, and its Lua type decides how it is
		// turned into a CallLuaDelegate.
		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types != LuaTypes.LUA_TFUNCTION)
		{
			// Anything that is not a Lua function is expected to already be a C# object of the
			// delegate type and is fetched with GetNetObject.
			NewFNSdk.callLuaDelegate = (NewFNSdk.CallLuaDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(NewFNSdk.CallLuaDelegate));
		}
		else
		{
			// A Lua function is wrapped in a C# closure that captures both func and the state L,
			// so later callbacks push onto that same state.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			NewFNSdk.callLuaDelegate = (param0, param1) =>
			{
				// BeginPCall records the stack top, PCall runs the function with the two pushed
				// values as its arguments, and EndPCall restores the stack to that top. For
				// example, invoking the delegate with values a and b calls the Lua function as
				// f(a, b).
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// CheckArgsCount requires an exact count, so even one extra argument is rejected before
		// NewFNSdk is touched.
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSupportFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// This is one of the few bindings that pushes a result: the boolean goes back to Lua, and
		// the method returns 1 to report that one value was pushed.
		System.Boolean o = NewFNSdk.IsSupportFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDebug(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		NewFNSdk.SetDebug(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// GetPlatform is called for its effect only, because nothing is pushed and the method
		// returns 0, so the Lua call yields no values.
		NewFNSdk.GetPlatform();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.Login();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOauthData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is read as a Lua string and passed through unchanged.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		NewFNSdk.SetOauthData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		// Pay needs exactly 13 positional arguments, and their order must match NewFNSdk.Pay.
		LuaScriptMgr.CheckArgsCount(L, 13);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 5);
		// Slot 6 is the only numeric argument, and the cast to int truncates toward zero, so 6.9
		// becomes 6 and -1.5 becomes -1.
		System.Int32 arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
		System.String arg6 = LuaScriptMgr.GetLuaString(L, 7);
		System.String arg7 = LuaScriptMgr.GetLuaString(L, 8);
		System.String arg8 = LuaScriptMgr.GetLuaString(L, 9);
		System.String arg9 = LuaScriptMgr.GetLuaString(L, 10);
		System.String arg10 = LuaScriptMgr.GetLuaString(L, 11);
		System.String arg11 = LuaScriptMgr.GetLuaString(L, 12);
		System.String arg12 = LuaScriptMgr.GetLuaString(L, 13);
		NewFNSdk.Pay(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowUserCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.ShowUserCenter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGameCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.ShowGameCenter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBBS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.ShowBBS();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowExitDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.ShowExitDialog();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFloatBar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.ShowFloatBar();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideFloatBar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.HideFloatBar();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.Logout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseSDKAndExitApp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Like the other zero-argument bindings, this one only checks that no arguments were
		// passed and forwards the call.
		NewFNSdk.ReleaseSDKAndExitApp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.CheckUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QihooRegRealName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.QihooRegRealName();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QihooQueryAntiAddiction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.QihooQueryAntiAddiction();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UcShowVipPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.UcShowVipPage();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoGetFriendList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoGetFriendList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoGetUserInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoGetUserInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoGetOtherUserInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument in slot 1 is read as a string.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		NewFNSdk.MomoGetOtherUserInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoGetShareWithUiItent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoGetShareWithUiItent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoShareToFeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoShareToFeed();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoShareToFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoShareToFriend();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoShowUserCenterLogo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoShowUserCenterLogo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoHideUserCenterLogo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoHideUserCenterLogo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoShowUserCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoShowUserCenter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MomoFeedback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewFNSdk.MomoFeedback();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogLoginFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is read as a string and forwarded.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		NewFNSdk.LogLoginFinish(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogSelectServer(IntPtr L)
	{
		// Three positional strings are read in order from slots 1 to 3, so callers must keep that
		// order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		NewFNSdk.LogSelectServer(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogCreateRole(IntPtr L)
	{
		// Four strings are read from slots 1 to 4 in the order NewFNSdk.LogCreateRole takes them.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 4);
		NewFNSdk.LogCreateRole(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogEnterGame(IntPtr L)
	{
		// Five strings are read from slots 1 to 5, and a call with four or six arguments fails the
		// count check.
		LuaScriptMgr.CheckArgsCount(L, 5);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg3 = LuaScriptMgr.GetLuaString(L, 4);
		System.String arg4 = LuaScriptMgr.GetLuaString(L, 5);
		NewFNSdk.LogEnterGame(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogRoleLevel(IntPtr L)
	{
		// Two strings are read from slots 1 and 2, and nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		NewFNSdk.LogRoleLevel(arg0, arg1);
		return 0;
	}
}
