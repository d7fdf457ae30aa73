/*
 * Binds the static AppConst settings into a Lua library named AppConst. Its getters and setters
 * act on the static members directly, so a value set from a script is what every C# reader of
 * AppConst then sees.
 */
using System;
using LuaInterface;

/// <summary>
/// The game's settings for scripts: the static fields DesKey and AssetBundleDir (read and
/// written) and GetMainABManifestName().
/// </summary>
public class AppConstWrap
{
	static Type classType = typeof(AppConst);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetMainABManifestName", GetMainABManifestName),
			new LuaMethod("New", _CreateAppConst),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("DesKey", get_DesKey, set_DesKey),
			new LuaField("AssetBundleDir", get_AssetBundleDir, set_AssetBundleDir),
		};

		LuaScriptMgr.RegisterLib(L, "AppConst", typeof(AppConst), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAppConst(IntPtr L)
	{
		// New only builds an instance when called with no arguments. Since every exposed member is
		// static, scripts do not need that instance to reach them.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AppConst obj = new AppConst();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AppConst.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DesKey(IntPtr L)
	{
		// The getters ignore the stack entirely and push the current static value.
		LuaScriptMgr.Push(L, AppConst.DesKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssetBundleDir(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.AssetBundleDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DesKey(IntPtr L)
	{
		// The value comes from stack slot 3; slots 1 and 2 are not read.
		AppConst.DesKey = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AssetBundleDir(IntPtr L)
	{
		AppConst.AssetBundleDir = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainABManifestName(IntPtr L)
	{
		// The call must carry exactly zero arguments, as enforced by CheckArgsCount, before
		// AppConst is consulted.
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = AppConst.GetMainABManifestName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
