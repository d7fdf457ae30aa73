/*
 * Exposes the ResourceManager component to Lua scripts through LuaInterface. Register gathers
 * static C# callbacks and field accessors and hands them to LuaScriptMgr.RegisterLib under the Lua
 * name "ResourceManager", with MonoBehaviour as the base type. Every callback works the same way:
 * it checks how many values are on the Lua stack, reads its arguments by stack index, calls the
 * matching ResourceManager member, pushes any results, and returns how many values it pushed.
 * Static members read their arguments from index 1. Instance members expect the ResourceManager
 * object at index 1, so their arguments start at index 2. The asynchronous loaders hand Lua a
 * Coroutine, which can later be passed back to StopLoading.
 */
using LuaInterface;
using System;

public class ResourceManagerWrap
{
	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback. A Lua call to "New" reaches
		// _CreateResourceManager, which only raises an error. "__eq" is the Lua metamethod behind
		// the == operator, so comparing two ResourceManager values in Lua runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetLoadedAssetBundle", GetLoadedAssetBundle),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("LoadSceneAssetAsync", LoadSceneAssetAsync),
			new LuaMethod("UnloadAssetBundle", UnloadAssetBundle),
			new LuaMethod("StopAllLoading", StopAllLoading),
			new LuaMethod("UnloadAllLoadedAB", UnloadAllLoadedAB),
			new LuaMethod("UnloadAsset", UnloadAsset),
			new LuaMethod("checkResoureCanUnload", checkResoureCanUnload),
			new LuaMethod("StopLoading", StopLoading),
			new LuaMethod("LoadAssetGo", LoadAssetGo),
			new LuaMethod("LoadAssetPng", LoadAssetPng),
			new LuaMethod("LoadAssetTga", LoadAssetTga),
			new LuaMethod("LoadAssetSprite", LoadAssetSprite),
			new LuaMethod("LoadAssetAudioClip", LoadAssetAudioClip),
			new LuaMethod("LoadAssetScene", LoadAssetScene),
			new LuaMethod("LoadAssetLightMap", LoadAssetLightMap),
			new LuaMethod("LoadAssetStringHolder", LoadAssetStringHolder),
			new LuaMethod("LoadAssetAniCtrl", LoadAssetAniCtrl),
			new LuaMethod("LoadAssetTextAs", LoadAssetTextAs),
			new LuaMethod("LoadAssetFont", LoadAssetFont),
			new LuaMethod("LoadAssetMaterial", LoadAssetMaterial),
			new LuaMethod("GetLoadedAssetGO", GetLoadedAssetGO),
			new LuaMethod("GetLoadedAssetPng", GetLoadedAssetPng),
			new LuaMethod("GetLoadedAssetPngInstance", GetLoadedAssetPngInstance),
			new LuaMethod("GetLoadedAssetTga", GetLoadedAssetTga),
			new LuaMethod("GetLoadedAssetSprite", GetLoadedAssetSprite),
			new LuaMethod("GetLoadedAssetMaterial", GetLoadedAssetMaterial),
			new LuaMethod("GetLoadedAssetAudioClip", GetLoadedAssetAudioClip),
			new LuaMethod("New", _CreateResourceManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter. AssetBundleManifestObject has a null getter, so
		// Lua can assign it but has no accessor here to read it back.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("instance", get_instance, set_instance),
			new LuaField("Variants", get_Variants, set_Variants),
			new LuaField("AssetBundleManifestObject", null, set_AssetBundleManifestObject),
		};

		// Registers the methods and fields as the "ResourceManager" library. The MonoBehaviour
		// base type passed here sets the base type of the Lua binding.
		LuaScriptMgr.RegisterLib(L, "ResourceManager", typeof(ResourceManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so each call returns the same Type object.
	/// </summary>
	static Type classType = typeof(ResourceManager);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateResourceManager(IntPtr L)
	{
		// Raises a Lua error instead of creating an instance, so scripts have to reach the
		// component through the instance field.
		LuaDLL.luaL_error(L, "ResourceManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Hands Lua the System.Type for ResourceManager as a single return value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_instance(IntPtr L)
	{
		// Pushes whatever the static singleton currently holds, which may be null if nothing has
		// assigned it yet.
		LuaScriptMgr.Push(L, ResourceManager.instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Variants(IntPtr L)
	{
		// PushArray turns the static string array into a Lua value, so Lua receives the variant
		// names as one result.
		LuaScriptMgr.PushArray(L, ResourceManager.Variants);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_instance(IntPtr L)
	{
		// The new value is read from stack index 3 and cast to ResourceManager, and it replaces
		// the static singleton that every instance-method binding below is normally called on.
		ResourceManager.instance = (ResourceManager)LuaScriptMgr.GetUnityObject(L, 3, typeof(ResourceManager));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Variants(IntPtr L)
	{
		// Reads a string array from index 3 and replaces the static Variants array as a whole.
		ResourceManager.Variants = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_AssetBundleManifestObject(IntPtr L)
    {
       // Stores the manifest object read from index 3 as the static AssetBundleManifestObject.
       ResourceManager.AssetBundleManifestObject = (UnityEngine.AssetBundleManifest)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.AssetBundleManifest));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetBundle(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The bundle name is read from index 1 because this is a static member.
        string abName = LuaScriptMgr.GetLuaString(L, 1);
        // The error starts as null. ResourceManager.GetLoadedAssetBundle fills it through the out
        // parameter, and it is pushed unchanged.
        string error = null;
        AssetBundleInfo ret_0 = ResourceManager.GetLoadedAssetBundle(abName, out error);
        // Two values are pushed, the bundle info and then the error string. Lua therefore receives
        // both, as in: local info, err = ResourceManager.GetLoadedAssetBundle(name, ...).
        LuaScriptMgr.PushObject(L, ret_0);
        LuaScriptMgr.Push(L, error);
        return 2;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Initialize(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string manifestName = LuaScriptMgr.GetLuaString(L, 1);
        // Passes the manifest name to the static Initialize and returns the
        // AssetBundleManifestOperation it produces, so Lua can track the operation.
        AssetBundleManifestOperation ret_0 = ResourceManager.Initialize(manifestName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadSceneAssetAsync(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string path = LuaScriptMgr.GetLuaString(L, 1);
        // Static scene loader; Lua gets back the AssetBudleSceneOperation object instead of a
        // Coroutine.
        AssetBudleSceneOperation ret_0 = ResourceManager.LoadSceneAssetAsync(path);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int UnloadAssetBundle(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string abName = LuaScriptMgr.GetLuaString(L, 1);
        // Unloads the named bundle through the static API and pushes nothing, so the Lua call has
        // no results.
        ResourceManager.UnloadAssetBundle(abName);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int StopAllLoading(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Takes no arguments; the check rejects any call that passes values.
        ResourceManager.StopAllLoading();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int UnloadAllLoadedAB(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Takes no arguments and unloads all loaded bundles through the static method.
        ResourceManager.UnloadAllLoadedAB();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int UnloadAsset(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Index 1 must hold the ResourceManager itself, as produced by Lua colon syntax
        // (rm:UnloadAsset(path)); the asset path follows at index 2.
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        obj.UnloadAsset(asset_path);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int checkResoureCanUnload(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        // Pushes the boolean result, so Lua receives true or false for the given asset path.
        bool ret_0 = obj.checkResoureCanUnload(asset_path);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int StopLoading(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        // Expects the Coroutine that one of the LoadAsset bindings returned earlier, wrapped as a
        // .NET object at index 2.
        UnityEngine.Coroutine coroutine = (UnityEngine.Coroutine)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Coroutine));
        obj.StopLoading(coroutine);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetGo(IntPtr L) {
        // Four stack values are required: the manager, the asset path, a Lua callback and the
        // asset bundle name. The same layout is used by every LoadAsset binding except
        // LoadAssetScene and LoadAssetTextAs.
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // The LuaFunction is handed straight to ResourceManager, which decides when to call it.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetGo(asset_path, luaFunc, abName);
        // Pushes the returned Coroutine so Lua can later hand it to StopLoading.
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetPng(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same argument layout as LoadAssetGo; only the ResourceManager method called differs.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetPng(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetTga(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same layout as LoadAssetPng, calling the Tga loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetTga(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetSprite(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same layout as the other loaders; the Coroutine is pushed back to Lua.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetSprite(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetAudioClip(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same four-value layout, calling the audio clip loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetAudioClip(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetScene(IntPtr L) {
        // Three values only, the manager, the path and the callback, because LoadAssetScene takes
        // no bundle name.
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        UnityEngine.Coroutine ret_0 = obj.LoadAssetScene(asset_path, luaFunc);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetLightMap(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same four-value layout, calling the light map loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetLightMap(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetStringHolder(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same four-value layout, calling the string-holder loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetStringHolder(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetAniCtrl(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same four-value layout, calling the animator loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetAniCtrl(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetTextAs(IntPtr L) {
        // The only overloaded binding here. Instead of a fixed count check, it reads the stack
        // height and tries two signatures in order. Both need four values and differ only in the
        // type expected at index 3, so the first branch whose CheckTypes accepts the arguments is
        // used.
        int count = LuaDLL.lua_gettop(L);

        if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(ResourceManager), typeof(string), typeof(Action<UnityEngine.TextAsset>), typeof(string))) {
            ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
            string asset_path = LuaScriptMgr.GetString(L, 2);
            Action<UnityEngine.TextAsset> callback = null;
            LuaTypes funcType = LuaDLL.lua_type(L, 3);

            // A non-function value at index 3 is treated as an existing Action<TextAsset> object
            // and cast directly.
            if (funcType != LuaTypes.LUA_TFUNCTION) {
                callback = (Action<UnityEngine.TextAsset>)LuaScriptMgr.GetLuaObject(L, 3);
            } else {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
                // Wraps the Lua function in a C# delegate. When the load completes, the delegate
                // pushes the TextAsset and calls the function with that one argument, and EndPCall
                // restores the stack to the top recorded by BeginPCall. The delegate keeps the
                // state pointer L for use at that later time.
                callback = (param0) => {
                    int top = func.BeginPCall();
                    LuaScriptMgr.Push(L, param0);
                    func.PCall(top, 1);
                    func.EndPCall(top);
                };
            }

            string abName = LuaScriptMgr.GetString(L, 4);
            UnityEngine.Coroutine ret_0 = obj.LoadAssetTextAs(asset_path, callback, abName);
            LuaScriptMgr.PushObject(L, ret_0);
            return 1;
        } else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(ResourceManager), typeof(string), typeof(LuaFunction), typeof(string))) {
            ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
            string asset_path = LuaScriptMgr.GetString(L, 2);
            // The second overload passes the raw LuaFunction to ResourceManager and skips the
            // delegate wrapper.
            LuaFunction luaFunc = LuaScriptMgr.ToLuaFunction(L, 3);
            string abName = LuaScriptMgr.GetString(L, 4);
            UnityEngine.Coroutine ret_0 = obj.LoadAssetTextAs(asset_path, luaFunc, abName);
            LuaScriptMgr.PushObject(L, ret_0);
            return 1;
        }

        // Reached when the count is not 4 or neither type check matches, and reports the failure
        // to Lua as an error.
        LuaDLL.luaL_error(L, "invalid arguments to method: ResourceManager.LoadAssetTextAs");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetFont(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same four-value layout, calling the font loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetFont(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadAssetMaterial(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        // Same four-value layout, calling the material loader.
        UnityEngine.Coroutine ret_0 = obj.LoadAssetMaterial(asset_path, luaFunc, abName);
        LuaScriptMgr.PushObject(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetGO(IntPtr L) {
        // Synchronous lookup: the manager, the path and the bundle name, and the GameObject is
        // pushed directly instead of a Coroutine.
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        string abName = LuaScriptMgr.GetLuaString(L, 3);
        UnityEngine.GameObject ret_0 = obj.GetLoadedAssetGO(asset_path, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetPng(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        string abName = LuaScriptMgr.GetLuaString(L, 3);
        // Returns the Texture2D from ResourceManager directly; Lua receives it as a single result.
        UnityEngine.Texture2D ret_0 = obj.GetLoadedAssetPng(asset_path, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetPngInstance(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        string abName = LuaScriptMgr.GetLuaString(L, 3);
        // Same arguments as GetLoadedAssetPng but calls the Instance variant of the lookup.
        UnityEngine.Texture2D ret_0 = obj.GetLoadedAssetPngInstance(asset_path, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetTga(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        string abName = LuaScriptMgr.GetLuaString(L, 3);
        // Same three-value layout as the other synchronous lookups, returning a Texture2D.
        UnityEngine.Texture2D ret_0 = obj.GetLoadedAssetTga(asset_path, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetSprite(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        string abName = LuaScriptMgr.GetLuaString(L, 3);
        // Same three-value layout, returning a Sprite.
        UnityEngine.Sprite ret_0 = obj.GetLoadedAssetSprite(asset_path, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetMaterial(IntPtr L) {
        // Unlike the other synchronous lookups, this one also takes a Lua callback at index 3, so
        // it needs four values, yet it still pushes the Material directly.
        LuaScriptMgr.CheckArgsCount(L, 4);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
        string abName = LuaScriptMgr.GetLuaString(L, 4);
        UnityEngine.Material ret_0 = obj.GetLoadedAssetMaterial(asset_path, luaFunc, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetLoadedAssetAudioClip(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ResourceManager");
        string asset_path = LuaScriptMgr.GetLuaString(L, 2);
        string abName = LuaScriptMgr.GetLuaString(L, 3);
        // Same three-value layout, returning an AudioClip.
        UnityEngine.AudioClip ret_0 = obj.GetLoadedAssetAudioClip(asset_path, abName);
        LuaScriptMgr.Push(L, ret_0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Each operand is converted with "as", so any value that is not a UnityEngine.Object
		// becomes null. Comparing two such values therefore gives true, because null == null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded == operator instead of plain reference comparison,
		// so a destroyed Unity object compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
