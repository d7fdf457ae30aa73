/*
 * Loads and reference-counts Unity AssetBundles for Lua and C# callers. Each public LoadAssetXX
 * method starts a coroutine. While no manifest is set, that coroutine first runs Initialize on the
 * main manifest bundle, then calls LoadAssetAsync, which starts or queues the bundle's WWW
 * download and its dependencies' downloads and registers an operation. Every frame, Update polls
 * all WWWs, moves finished ones into m_loadedAssetBundles together with any reference counts
 * recorded during the download, records errors, starts one queued name per finished download, and
 * ticks operations until each one reports done. At most five downloads run at once, and queued
 * dependencies go before queued direct loads.
 */
using UnityEngine;
using LuaInterface;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
/**
 * AssetBundle管理主代码，加载与释放
 */
public class ResourceManager : MonoBehaviour
{
    /**
     * 最大额外下载线程数，当下载小于这个数，加载下一个文件
     */
    private const int MAX_DOWNLOAD_THREADS = 5;

    /// <summary>
    /// Set in Awake. The instance methods and StopAllLoading's coroutine stop depend on it, while
    /// the static bookkeeping does not.
    /// </summary>
    public static ResourceManager instance;

    private void Awake(){
        instance = this;
    }

    /// <summary>
    /// While this is null, LoadAssetAsync, LoadSceneAssetAsync and LoadDependencies log an error
    /// and return, and RemapVariantName returns names unchanged.
    /// </summary>
    private static AssetBundleManifest m_assetBundleManifest = null;
    /// <summary>
    /// Order is priority: in RemapVariantName, a variant at a lower index wins over one at a higher
    /// index.
    /// </summary>
    private static string[] m_variants = { };
    //存储所有下载好的 Assetbundle
    private static Dictionary<string, AssetBundleInfo> m_loadedAssetBundles = new Dictionary<string, AssetBundleInfo>();
    //下载器 WWW
    private static Dictionary<string, ResourceLoadInfo> m_downloadingWWWs = new Dictionary<string, ResourceLoadInfo>();
    //下载出错的AssetBundle
    private static Dictionary<string, string> m_downloadingErrors = new Dictionary<string, string>();
    //List of AssetBundleLoadAssetOperation 
    private static List<AssetBundleOperation> m_inProgressOperations = new List<AssetBundleOperation>();
    //依赖关系 ,依赖资源的管理，key:abname,value:depend[]
    private static Dictionary<string, string[]> m_dependencies = new Dictionary<string, string[]>();
    /**
     * 等待加载的被依赖包，优先加载，控制最大线程数
     */
    private static List<string> m_waitingLoadDependenceNames = new List<string>();

    /**
    * 等待加载的独立包，value为1表示是预设，控制最大线程数
    */
    private static Dictionary<string, int> m_waitingLoadPrefabNames = new Dictionary<string, int>();
    /**
    *   正在下载的包被依赖时的引用计数，下载完成后加到对应的AssetBundleInfo上
    */
    private static Dictionary<string, int> m_dependencesReferencedCount = new Dictionary<string,int>();
    public static string[] Variants
    {
        get { return m_variants; }
        set { m_variants = value; }
    }

    /// <summary>
    /// Write-only. Setting it is what lets asset loads proceed, and UnloadAllLoadedAB sets it back
    /// to null so the next load runs Initialize again.
    /// </summary>
    public static AssetBundleManifest AssetBundleManifestObject
    {
        set { m_assetBundleManifest = value; }
    }
    /**
    * <summary>Get loaded AssetBundle, only return vaild object when all the dependencies are downloaded successfully.</summary>
    */
    public static  AssetBundleInfo GetLoadedAssetBundle(string assetBundleName, out string error)
    {
        // A bundle whose own download failed returns null, with error holding the WWW error text.
        if (m_downloadingErrors.TryGetValue(assetBundleName, out error))
            return null;

        AssetBundleInfo bundleInfo = null;
        if (!m_loadedAssetBundles.TryGetValue(assetBundleName, out bundleInfo))
            return null;

        //check其依赖是否加载完毕
        string[] dependencies = null;
        // With no dependency record for the name (never looked up, or the manifest listed none),
        // the loaded bundle is returned straight away.
        if (!m_dependencies.TryGetValue(assetBundleName, out dependencies))
            return bundleInfo;

        //依赖项是否下载成功，看m_downloadingErrors是否有这个资源
        foreach (var dependency in dependencies)
        {
            if (m_downloadingErrors.TryGetValue(dependency, out error))
                return bundleInfo;

            // Wait all the dependent assetBundles being loaded.
            AssetBundleInfo dependentBundle;
            // Any dependency still downloading or queued makes the result null. For example, if A
            // depends on B and C, B is loaded and C is still downloading, callers get null until C
            // finishes.
            if (!m_loadedAssetBundles.TryGetValue(dependency, out dependentBundle))
                return null;
        }
        return bundleInfo;
    }
 
    /**
     * 加载 AssetBundleManifest 加载主assetbundle。
     */
    public static AssetBundleManifestOperation Initialize(string manifestAssetBundleName)
    {
        // The manifest bundle name skips variant remapping, because remapping needs the manifest
        // itself, and it loads no dependencies.
        LoadAssetBundle(manifestAssetBundleName, true);
        var operation = new AssetBundleManifestOperation(manifestAssetBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
        // Registered operations are ticked by Update every frame until their Update returns false.
        m_inProgressOperations.Add(operation);
        return operation;
    }

    // Load AssetBundle and its dependencies.
    protected static AssetBundleAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type,bool isPrefab)
    {
        if (m_assetBundleManifest == null)
        {
            Debugger.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
            return null;
        }
        AssetBundleAssetOperation operation = null;
        // The operation waits under the variant name the bundle is loaded and stored under.
        assetBundleName = RemapVariantName(assetBundleName);
        // Load dependencies.
        //下载资源是异步，加载依赖是同步调用
        LoadAssetBundle(assetBundleName, false, isPrefab);
        // LoadAssetBundle has already started or queued the bundle and, for a fresh download, its
        // dependencies, so the operation only has to wait for them.
        operation = new AssetBundleLoadAssetOperation(assetBundleName, assetName, type);
        m_inProgressOperations.Add(operation);
        return operation;
    }
    /**
    * 加载场景资源，asset----> scene
    */
    public static AssetBudleSceneOperation LoadSceneAssetAsync(string assetBundleName)
    {
        if (m_assetBundleManifest == null)
        {
            Debugger.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
            return null;
        }
        AssetBudleSceneOperation operation = null;
        assetBundleName = RemapVariantName(assetBundleName);
        // Load dependencies.
        //下载资源是异步，加载依赖是同步调用
        LoadAssetBundle(assetBundleName);
        // Unlike LoadAssetAsync, the bundle is loaded with isPrefab false, so if it has to wait it
        // is queued with value 0.
        operation = new AssetBudleSceneOperation(assetBundleName);
        m_inProgressOperations.Add(operation);
        return operation;
    }
    /**
     * 脚本调用，释放AssetBundle
     */
    public static void UnloadAssetBundle(string assetBundleName)
    {
        // Builds the key the same way the load coroutines do, for example "UI/Main" becomes
        // "ui/main.assetbundle", so callers pass the bare name. No variant remap is applied here.
        string abName = assetBundleName.ToLower() + ".assetbundle";
        // A name that is still queued is dropped from both wait lists, so its download never
        // starts.
        m_waitingLoadDependenceNames.Remove(abName);
        m_waitingLoadPrefabNames.Remove(abName);
        // The bundle's own count is decremented first, then each recorded dependency loses one
        // reference and the dependency record is removed.
        UnloadAssetBundleInternal(abName);
        UnloadDependencies(abName);
    }

    public static void StopAllLoading()
    {
        if (instance != null)
        {
            // Stopping the coroutines means no pending load callback runs after this point.
            instance.StopAllCoroutines();
        }
        //需要停止wwww加载
        foreach (var pair in m_downloadingWWWs)
        {
            // Every WWW in progress is disposed, so none of them reaches the completion check in
            // Update.
            pair.Value.download.Dispose();
        }
        m_downloadingWWWs.Clear();
        //停止operation
        int length = m_inProgressOperations.Count;
        for (int i = 0; i < length; i++)
        {
            AssetBundleOperation operation = m_inProgressOperations[i];
            if (operation != null)
            {
                operation = null;
            }
        }
        // Loaded bundles and dependency records are kept; only pending work and pending reference
        // counts are cleared.
        m_inProgressOperations.Clear();
        m_waitingLoadDependenceNames.Clear();
        m_waitingLoadPrefabNames.Clear();
        m_downloadingErrors.Clear();
        m_dependencesReferencedCount.Clear();
    }

    /// <summary>
    /// 切换场景，清理内存。
    /// </summary>
    public static void UnloadAllLoadedAB()
    {
        // Loading is stopped first so that no download can finish into the dictionary while it is
        // being cleared.
        StopAllLoading();
        foreach (var pair in m_loadedAssetBundles)
        {
            if(pair.Value != null){
                pair.Value.dispose();
            }
        }
        m_loadedAssetBundles.Clear();
        m_dependencies.Clear();
        m_assetBundleManifest = null;
        m_dependencesReferencedCount.Clear();

        // After the bundles are disposed, this frees assets that nothing references any more.
        Resources.UnloadUnusedAssets();
    }

    /**
     * 加载AssetBundle.
     */
    protected static void LoadAssetBundle(string assetBundleName, bool isLoadABManifest = false, bool isPrefab = false)
    {
        if (!isLoadABManifest)
        {
            // Skipped for the manifest bundle for the same reason as in Initialize: remapping
            // needs the manifest.
            assetBundleName = RemapVariantName(assetBundleName);
        }
        CurLoadState state = LoadAssetBundleInternal(assetBundleName, false, isLoadABManifest, isPrefab);

        // Dependencies are requested only when this call started a new download. A name that was
        // queued (AddWarting) gets its dependencies later, when LoadNext calls this method for it.
        // An already loaded or downloading name had its dependencies requested when its download
        // began.
        if (needLoadDependencies(state) && !isLoadABManifest)
        {
            LoadDependencies(assetBundleName);
        }
    }

    private static bool needLoadDependencies(CurLoadState state)
    {
        return state == CurLoadState.AddLoading;
    }

    /// <summary>
    /// Holds references requested while a bundle downloads. Two dependency requests during one
    /// download leave 2 here, which checkToAddDependenceCount adds to the bundle once it is loaded.
    /// </summary>
    private static void addDependenceReferenceCount(string assetBundleName)
    {
        if (m_dependencesReferencedCount.ContainsKey(assetBundleName))
        {
            m_dependencesReferencedCount[assetBundleName]++;
        }
        else
        {
            m_dependencesReferencedCount[assetBundleName] = 1;
        }
    }
    
    /**
     * 添加，加载资源
     * @isLoadABManifest=是否是加载assetbundle.manifest文件
     * @isDependence = 这个资源是否是依赖加载。
     * @isPrefab =是预设，区分两类loader。
     */

    protected static CurLoadState LoadAssetBundleInternal(string assetBundleName, bool isDependence, bool isLoadABManifest, bool isPrefab)
    {
        // Decides, in order, among loaded, downloading, queued, queued now because all five slots
        // are busy, or started now, and reports the result as a CurLoadState.
        AssetBundleInfo bundle = null;
        //判断下载字典检查指定的包是否已经下载成功
        if (m_loadedAssetBundles.TryGetValue(assetBundleName, out bundle))
        {
            // A dependency request always adds a reference to a loaded bundle. A direct request
            // adds one only when the bundle's canAddReferenceCount allows it.
            if (isDependence || bundle.canAddReferenceCount())
            {
                bundle.addBundleInfoReferencedCount();
            }
            return CurLoadState.HadLoad;
        }
        //check 是否在正在线程中下载
        if (m_downloadingWWWs.ContainsKey(assetBundleName))
        {
            var info = m_downloadingWWWs[assetBundleName];
            // For a download that was started as a dependency, the first direct request records
            // one reference through the one-shot flag in ResourceLoadInfo. Later direct requests,
            // and direct requests for downloads that were started directly, record nothing.
            if (isDependence || info.canAddReferenceCount())
            {
                addDependenceReferenceCount(assetBundleName);
            }
            return CurLoadState.Loading;
        }
        //已经在等待加载
        if (m_waitingLoadDependenceNames.Contains(assetBundleName) || m_waitingLoadPrefabNames.ContainsKey(assetBundleName))
        {
            // A repeated request for a queued name queues nothing more; a dependency request
            // records its reference, added when the download finishes.
            if (isDependence)
            {
                addDependenceReferenceCount(assetBundleName);
            }
            return CurLoadState.HadWarting;
        }
        //如果正在下载线程已经超过设置最大值，添加到等待加载字典
        if (m_downloadingWWWs.Count >= MAX_DOWNLOAD_THREADS)
        {
            if (isDependence)
            {
                m_waitingLoadDependenceNames.Add(assetBundleName);
            }
            else
            {
                // The queued check above keeps Dictionary.Add from seeing a duplicate key.
                m_waitingLoadPrefabNames.Add(assetBundleName, isPrefab ? 1 : 0);
            }
            return CurLoadState.AddWarting;
        }
        /** 直接加载AssetBundle**/
        WWW download = null;
        string url = Util.AssetsPath(assetBundleName);
        if (isLoadABManifest || isPrefab)
        {
            download = new WWW(url);
        }
        else
        {
            download = new WWW(url);
        }
        //添加到正在下载枚举
        m_downloadingWWWs.Add(assetBundleName, new ResourceLoadInfo(assetBundleName, download, isDependence));
        return CurLoadState.AddLoading;
    }

    /**
     * LoadDependencies()的方法实现
     */
    protected static void LoadDependencies(string assetBundleName)
    {
        if (m_assetBundleManifest == null)
        {
            Debugger.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
            return;
        }
        
        string[] dependencies;
        // Dependencies are looked up and variant-remapped once per bundle and then cached, until
        // UnloadDependencies removes the record.
        if (!m_dependencies.TryGetValue(assetBundleName, out dependencies))
        {
            // GetAllDependencies returns the direct and indirect dependencies. An empty result is
            // not cached, so the lookup repeats on the next call.
            dependencies = m_assetBundleManifest.GetAllDependencies(assetBundleName);
            if (dependencies.Length == 0)
                return;
            int length = dependencies.Length;
            //替换变种(分支)包名
            for (int i = 0; i < length; i++)
            {
                dependencies[i] = RemapVariantName(dependencies[i]);
            }
            // Record and load all dependencies.
            m_dependencies.Add(assetBundleName, dependencies);
        }

        int len = dependencies.Length;
        //指定目标包的依赖
        for (int i = 0; i < len; i++)
        {
            // Every dependency gets one reference per call, whether it is loaded, downloading,
            // queued or started here.
            LoadAssetBundleInternal(dependencies[i], true, false, false);
        }
    }
    /**
     * 内部实现释放AssetBundle
     */
    protected static void UnloadAssetBundleInternal(string assetBundleName)
    {
        // A loaded bundle is decremented even while its own dependencies are still downloading.
        AssetBundleInfo bundle;
        // A name that is not loaded (still downloading, queued or failed) is left alone, so its
        // reference is not released.
        if (!m_loadedAssetBundles.TryGetValue(assetBundleName, out bundle))
            return;

        // For example, a count of 2 becomes 1 and the bundle stays; a count of 1 becomes 0, and
        // the bundle is disposed and forgotten.
        if (--bundle.m_referencedCount == 0)
        {
            bundle.dispose();
            bundle = null;
            m_loadedAssetBundles.Remove(assetBundleName);
        }
    }
    /**
     * 内部实现释放依赖
     */
    protected static void UnloadDependencies(string assetBundleName)
    {
        string[] dependencies = null;
        // Without a dependency record there is nothing to release.
        if (!m_dependencies.TryGetValue(assetBundleName, out dependencies))
            return;

        foreach (var dependency in dependencies)
        {
            UnloadAssetBundleInternal(dependency);
        }
        // Removing the record makes the next load of this bundle look its dependencies up in the
        // manifest again.
        m_dependencies.Remove(assetBundleName);
    }

    /**
     * 让给定的AssetBundle名字生效(使用variant)
     */
    protected static string RemapVariantName(string assetBundleName)
    {
        if (m_assetBundleManifest == null)
        {
            Debugger.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
            return assetBundleName;
        }

        string[] bundlesWithVariant = m_assetBundleManifest.GetAllAssetBundlesWithVariant();

        // 如果指定的包没有variant, 就直接返回
        if (Array.IndexOf(bundlesWithVariant, assetBundleName) < 0)
            return assetBundleName;

        // Only the part before the first '.' is compared. For example, with m_variants
        // {"sd","hd"}, the name "ui.hd" and candidates "ui.hd" and "ui.sd", "hd" has index 1 and
        // "sd" has index 0, so "ui.sd" is returned.
        string[] split = assetBundleName.Split('.');

        int bestFit = int.MaxValue;
        int bestFitIndex = -1;
        // 循环遍历带variant的包, 找到第一个匹配的variant
        for (int i = 0; i < bundlesWithVariant.Length; i++)
        {
            string[] curSplit = bundlesWithVariant[i].Split('.');
            if (curSplit[0] != split[0])
                continue;

            int found = System.Array.IndexOf(m_variants, curSplit[1]);
            // Candidates whose variant is not in m_variants are skipped, and among the rest the
            // lowest index is kept.
            if (found != -1 && found < bestFit)
            {
                bestFit = found;
                bestFitIndex = i;
            }
        }
        if (bestFitIndex != -1)
            return bundlesWithVariant[bestFitIndex];
        else
            return assetBundleName;
    }
     
    //----------------Lua方法---------------------//
    //内存清理。(根据名称卸载一个AsssetBundle)
    //包名记得加上AssetBundle
    //记得都转小写
    public void UnloadAsset(string assetBundleName)
    {
        UnloadAssetBundle(assetBundleName);
    }

    public bool checkResoureCanUnload(string assetBundleName)
    {
        // Uses the same key format as UnloadAssetBundle. Returns false while the bundle or any of
        // its dependencies is not yet loaded, or when its download failed.
        assetBundleName = assetBundleName.ToLower()+ ".assetbundle" ;
        string error;
        AssetBundleInfo currentBundle = GetLoadedAssetBundle(assetBundleName, out error);
        if (currentBundle == null) { 
            return false;
        } 
        return currentBundle.canResUnload();
    }

    /// <summary>
    /// Stopping the coroutine drops its callback, but the bundle's download and the registered
    /// operation keep running, because Update drives them.
    /// </summary>
    public void StopLoading(Coroutine coroutine)
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }

    /**
     * 加载资源预设----获取到预设资源GameObject对象
     */
    public Coroutine LoadAssetGo(string assetname, LuaFunction func, string abname = null)
    {
        // ".prefab" is the only suffix that LoadAsset turns into isPrefab true; the other suffixes
        // just mean a non-prefab load.
        return LoadAsset<GameObject>(assetname, func, abname, ".prefab");
    }

    /**
     * 加载PNG图片，适合使用Image控件, or NGUI贴图 , 只有assetname有后缀
     */
    public Coroutine LoadAssetPng(string assetname,  LuaFunction func, string abname = null)
    {
        return LoadAsset<Texture2D>(assetname, func, abname, ".png");
    }
    /**
     * 加载tga图片，适合使用Image控件, or NGUI贴图 , 只有assetname有后缀
     */
    public Coroutine LoadAssetTga(string assetname,LuaFunction func, string abname = null)
    {
        return LoadAsset<Texture2D>(assetname, func, abname, ".tga");
    }

    /**
     * 加载精灵图片
     */
    public Coroutine LoadAssetSprite(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<Sprite>(assetname, func, abname, ".png");
    }

    /**
     * 加载音效文件
     */
    public Coroutine LoadAssetAudioClip(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<AudioClip>(assetname, func, abname, ".mp3||.ogg");
    }
    /**
    　　 * 加载 Scene, 
    　　 */
    public Coroutine LoadAssetScene(string abname, LuaFunction func)
    {
        // The callback receives the bundle name as it was passed in, not the suffixed key.
        return StartCoroutine(OnLoadSceneAsset(abname, func));
    }

    /**
    　　* 加载LightMap
    　　*/
    public Coroutine LoadAssetLightMap(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<LightMapAsset>(assetname, func, abname, ".asset");
    }

    /**
    　　* 加载Asst类型StringHolder
    　　*/
    public Coroutine LoadAssetStringHolder(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<StringHolder>(assetname, func, abname, ".asset");
    }
    /**
    　　* 加载动画控制器
    　　*/
    public Coroutine LoadAssetAniCtrl(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<RuntimeAnimatorController>(assetname, func, abname, ".controller");
    }
    /**
    　　* 加载txt 本文文件
    　　*/
    public Coroutine LoadAssetTextAs(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<TextAsset>(assetname, func, abname, ".txt");
    }

    public Coroutine LoadAssetTextAs(string assetname, Action<TextAsset> func, string abname = null)
    {
        // Unlike the Lua overload, which passes ".txt", this one passes ".bytes"; both load a
        // TextAsset as a non-prefab.
        return LoadAsset<TextAsset>(assetname, func, abname, ".bytes");
    }
    /// <summary>
    /// 加载ttf 格式的字体
    /// </summary>
    public Coroutine LoadAssetFont(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<Font>(assetname, func, abname, ".TTF");
    }
    /// <summary>
    /// 加载材质
    /// </summary>
    public Coroutine LoadAssetMaterial(string assetname, LuaFunction func, string abname = null)
    {
        return LoadAsset<Material>(assetname, func, abname, ".mat");
    }
    /** GetLoadedAssetXX() 这些方法都和 LoadAssetXX() 方法配合使用。
     * LoadAssetXX() 因为加载需要时间，设定LuaFunc 回调
     * GetLoadedAssetXX() 直接获取已经加载的资源，未加载时返回null
    */
    /**
     * 直接获取已经加载的预设
     */
    public GameObject GetLoadedAssetGO(string assetname, string abname = null)
    {
        return GetLoadedAsset<GameObject>(assetname, abname, ".prefab");
    }
    /**
     * 获取已经加载的Png资源，和GetLoadedAssetGO 同理 
    */
    public Texture2D GetLoadedAssetPng(string assetname, string abname = null)
    {
        return GetLoadedAsset<Texture2D>(assetname, abname, ".png");
    }

    /**
     * 获取已经加载的Png资源实例（拷贝），和GetLoadedAssetGO 最大的不同，他获取实例对象，原对象还会保留在内存中
     * 资源需要释放的时候，请使用Destroy()方法
     */
    public Texture2D GetLoadedAssetPngInstance(string assetname, string abname = null)
    {
        return GetLoadedAssetInstance<Texture2D>(assetname, abname, ".png");
    }

    /**
     * 获取已经加载的Tga资源，和GetLoadedAssetGO 同理 
    */
    public Texture2D GetLoadedAssetTga(string assetname, string abname = null)
    {
        return GetLoadedAsset<Texture2D>(assetname, abname, ".tga");
    }
    /**
     * 获取已经加载的Png Sprite资源，和GetLoadedAssetGO 同理 
    */
    public Sprite GetLoadedAssetSprite(string assetname, string abname = null)
    {
        return GetLoadedAsset<Sprite>(assetname, abname, ".png");
    }
    /**
     *  获取已经加载的Material 资源，同理
     */
    public Material GetLoadedAssetMaterial(string assetname, LuaFunction func, string abname = null)
    {
        return GetLoadedAsset<Material>(assetname, abname, ".mat");
    }
    /**
     * 获取已经加载的AudioClip资源，和GetLoadedAssetGO 同理 
    */
    public AudioClip GetLoadedAssetAudioClip(string assetname, string abname = null)
    {
        return GetLoadedAsset<AudioClip>(assetname, abname, ".mp3");
    }

    /**
     * 通用的LoadAssetXX()方法
     */
    protected Coroutine LoadAsset<T>(string assetname, LuaFunction func, string abname = null, string suffix = null) where T : UnityEngine.Object
    {
        // A missing bundle name falls back to the asset name, so "Hero" with no abname is looked
        // up as the bundle "hero".
        if (string.IsNullOrEmpty(abname))
        {
			abname = assetname;
        }

        //屏蔽abname 的大小写
        abname = abname.ToLower(); 
		// An asset already available is handed to func synchronously and null is returned, so
		// callers must accept a null Coroutine. This fast path adds no bundle reference.
		T loadAsset = GetLoadedAsset<T>(assetname,abname, suffix);
        // When func is null, a coroutine is started even for a loaded asset, and the bundle
        // request then adds a reference under the rules for loaded bundles.
        if (loadAsset != null && func != null)
		{
            //返回gameObject
			func.Call(loadAsset);
            func.Dispose();
            func = null;
            return null;
        }
        //这地方检查是否为预设
		bool isPrefab = suffix != null && suffix.Equals (".prefab");
        return StartCoroutine(OnLoadAsset<T>(abname,assetname, func, isPrefab));
    }

    /// <summary>
    /// 通用的LoadAssetXX()方法，回调为委托
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="assetname"></param>
    /// <param name="func"></param>
    /// <param name="abname"></param>
    /// <param name="suffix"></param>
    /// <returns></returns>
    protected Coroutine LoadAsset<T>(string assetname, Action<T> func, string abname = null, string suffix = null) where T : UnityEngine.Object
    {
        if (string.IsNullOrEmpty(abname))
        {
            abname = assetname;
        }

        //屏蔽abname 的大小写
        abname = abname.ToLower();
        T loadAsset = GetLoadedAsset<T>(assetname, abname, suffix);
        if (loadAsset != null && func != null)
        {
            //返回gameObject
            func.Invoke(loadAsset);
            return null;
        }
        //这地方检查是否为预设
        bool isPrefab = suffix != null && suffix.Equals(".prefab");
        return StartCoroutine(OnLoadAsset<T>(abname, assetname, func, isPrefab));
    }

	protected void onLoadAsset<T>(string abname, string assetName, LuaFunction func,string suffix) where T : UnityEngine.Object
    {
    }

	protected void onLoadAsset<T>(string abname, string assetName, Action<T> func, string suffix) where T : UnityEngine.Object
    {
    }
    /**
     * LoadAsset方法的协程，先判断是否初始化了Manifest，再加载assetbundle中的资源
     */
	private IEnumerator OnLoadAsset<T>(string abname, string assetName, LuaFunction func, bool isPrefab) where T : UnityEngine.Object
    {
        //检查是否初始化了Manifest
        if (m_assetBundleManifest == null)
        {
            // Every coroutine that starts before the manifest is set calls Initialize. Repeat
            // calls find the manifest bundle already downloading or loaded and only add another
            // operation.
            AssetBundleManifestOperation mainRequest = Initialize(AppConst.GetMainABManifestName());
            if (mainRequest != null)
            {
                yield return StartCoroutine(mainRequest);
            }
        }
        //AssetBundle GO 的容器名称，统一添加.assetbundle后缀和abname相互映射
		string abName = abname.ToLower() + ".assetbundle";
        //加载AssetBundleAsset 携程， RC
		AssetBundleAssetOperation request = LoadAssetAsync(abName, assetName, typeof(T),isPrefab);
        // A null request means the manifest is still missing; the coroutine ends without calling
        // func, which is released.
        if (request == null) { if (func != null) { func.Dispose(); } yield break; }
        // Waits for the operation to finish before reading the asset.
        yield return StartCoroutine(request);
        // Get the asset.获取加载出来的 GameObject 
        T obj = request.GetAsset<T>();
        if (obj == null) { Debugger.LogError("can't find assetName:" + assetName); }
        if (func != null)
        {
            // The Lua function is called once and then disposed. A missing asset still triggers
            // the call, with null.
            func.Call(obj);
            func.Dispose();
            func = null;
        }
    }
    /**
     * 添加了委托后，和luafunc 相比不需要释放对应的Lua对象
     */
    private IEnumerator OnLoadAsset<T>(string abname, string assetName, Action<T> func, bool isPrefab) where T : UnityEngine.Object
    {
        //检查是否初始化了Manifest
        if (m_assetBundleManifest == null)
        {
            AssetBundleManifestOperation mainRequest = Initialize(AppConst.GetMainABManifestName());
            if (mainRequest != null)
            {
                yield return StartCoroutine(mainRequest);
            }
        }
        //AssetBundle GO 的容器名称，统一添加.assetbundle后缀和abname相互映射
        string abName = abname.ToLower() + ".assetbundle";
        //加载AssetBundleAsset 携程， RC
        AssetBundleAssetOperation request = LoadAssetAsync(abName, assetName, typeof(T), isPrefab);
        // A null request ends the coroutine without invoking the delegate.
        if (request == null) { yield break; }
        yield return StartCoroutine(request);
        // Get the asset.获取加载出来的 GameObject 
        T obj = request.GetAsset<T>();
        if (obj == null) { Debugger.LogError("can't find assetName:" + assetName); }
        //回调
        if (func != null)
        {
            // Called with null when the asset was not found, after the error is logged.
            func(obj);
        }
    }
    /**
     * OnLoadAssetScene 方法的实现，加载场景资源
     */
    private IEnumerator OnLoadSceneAsset(string abname, LuaFunction func)
    {
        if (m_assetBundleManifest == null)
        {
            AssetBundleManifestOperation mainRequest = Initialize(AppConst.GetMainABManifestName());
            if (mainRequest != null)
            {
                yield return StartCoroutine(mainRequest);
            }
        }
        string abName = abname.ToLower() + ".assetbundle";
        AssetBudleSceneOperation request = LoadSceneAssetAsync(abName);
        if (request == null) { if (func != null) { func.Dispose(); } yield break; }
        yield return StartCoroutine(request);
        if (func != null)
        {
            // Called after the scene operation completes and is then disposed, so each Lua
            // function is used once.
            func.Call(abname);
            func.Dispose();
            func = null;
        }
    }

    //获取加载过的AssetBundle 内容，不从网上重新加载
    protected T GetLoadedAsset<T>(string assetName, string assetBundleName = null, string suffix = null) where T : UnityEngine.Object
    {
        // Reads only what is already loaded and never changes reference counts. It returns null
        // until the bundle and all its dependencies are loaded, or when its download failed.
        if (string.IsNullOrEmpty(assetBundleName))
        {
            assetBundleName = assetName;
        }
        assetBundleName = assetBundleName.ToLower();
        string error = null;
        AssetBundleInfo currABInfo = GetLoadedAssetBundle(assetBundleName + ".assetbundle", out error);
        if (currABInfo != null)
        {
            // The suffix parameter plays no part in the lookup; the asset is fetched by name
            // alone.
            return currABInfo.GetAsset<T>(assetName);
        }
        return null;
    }

    /**
     * get a Instance of asset of the AssetBundle,原来的AssetBundle资源不会销毁
     */
    protected T GetLoadedAssetInstance<T>(string assetName, string assetBundleName = null, string suffix = null) where T : UnityEngine.Object
    {
        if (string.IsNullOrEmpty(assetBundleName))
        {
            assetBundleName = assetName;
        }
        assetBundleName = assetBundleName.ToLower();
        string error = null;
        AssetBundleInfo currABInfo = GetLoadedAssetBundle(assetBundleName + ".assetbundle", out error);
        if (currABInfo != null)
        {
            // Same lookup as GetLoadedAsset, but asks the bundle info for an instance instead of
            // the shared asset.
            return currABInfo.GetAssetInstance<T>(assetName);
        }
        return null;
    }

    /**
     * 异步加载文件存储的Byte
     */
    private IEnumerator OnLoadFileByteArr<T>(string abname, string assetName,LuaFunction func) where T : UnityEngine.Object
    {
        //检查是否初始化了Manifest
        if (m_assetBundleManifest == null)
        {
            AssetBundleManifestOperation mainRequest = Initialize(AppConst.GetMainABManifestName());
            if (mainRequest != null)
            {
                yield return StartCoroutine(mainRequest);
            }
        }
        //AssetBundle GO 的容器名称，统一添加.assetbundle后缀和abname相互映射
        string abName = abname.ToLower() + ".assetbundle";
        //加载AssetBundleAsset 携程， RC
        AssetBundleAssetOperation request = LoadAssetAsync(abName, assetName, typeof(T),false);
        if (request == null) { if (func != null) { func.Dispose(); } yield break; }
        yield return StartCoroutine(request);
        // Get the asset.获取加载出来的 GameObject 
        T obj = request.GetAsset<T>();
        if (obj == null) { Debugger.LogError("can't find assetName:" + assetName);}
        if (func != null)
        {
            func.Call(obj);
            func.Dispose();
            func = null;
        }
    }

    /// <summary>
    /// Update calls this once for each finished download, right after removing it, so a freed slot
    /// is refilled and the limit of five holds.
    /// </summary>
    private void LoadNext()
    {
        if (m_waitingLoadDependenceNames.Count > 0)
        {
            string name = m_waitingLoadDependenceNames[0];
            m_waitingLoadDependenceNames.RemoveAt(0);
            // The name was removed from the queue first, so it cannot hit the queued branch again
            // and now starts its download as a dependency.
            LoadAssetBundleInternal(name , true, false,false);
        }
        else if (m_waitingLoadPrefabNames.Count > 0)
        {
            // Takes whichever entry the dictionary enumerates first.
            KeyValuePair<string,int> pair = m_waitingLoadPrefabNames.First();
            m_waitingLoadPrefabNames.Remove(pair.Key);
            // Goes through LoadAssetBundle so that the bundle's dependencies get requested, and
            // the stored 1 restores isPrefab.
            LoadAssetBundle(pair.Key, false, (pair.Value == 1));
        }
    }

    //下载中记录的依赖引用计数，加到新加载的AssetBundleInfo上
    private static void checkToAddDependenceCount(AssetBundleInfo abInfo,string abname)
    {
        // Moves the pending count onto the bundle and deletes it, so each recorded reference is
        // applied once.
        if (m_dependencesReferencedCount.ContainsKey(abname))
        {
            int count = m_dependencesReferencedCount[abname];
            abInfo.addBundleInfoReferencedCount(count);
            m_dependencesReferencedCount.Remove(abname);
        }
    }
    /**
     * 每个Update()检查WWW加载失败或者成功，记录失败信息，target = 移除目标
     * 加载成功就完成赋值。
     */
    void Update()
    {
        WWW download;
        // Finished names are collected here and removed after the loop, because the dictionary
        // cannot be modified while it is being enumerated.
        List<string> target = new List<string>();
        //检查所有开始下载任务 WWW，记录错误信息和已经完成标记
        foreach (var pair in m_downloadingWWWs)
        {
            ResourceLoadInfo info = pair.Value;
            download = info.download;
            // An error is checked before isDone. The first error is kept, and the name is removed
            // from the downloads, so GetLoadedAssetBundle reports the failure from then on.
            if (download.error != null)
            { 
                if (!m_downloadingErrors.ContainsKey(pair.Key))
                {
                    m_downloadingErrors.Add(pair.Key, download.error);
                }
                target.Add(pair.Key);
                continue;
            }     
            if (download.isDone)
            {
                // The bundle taken from the WWW keeps the dependency flag from the request that
                // started the download.
                AssetBundleInfo newABInfo = new AssetBundleInfo(download.assetBundle, info.isOtherDependence);
                //记录 下载完成的 Asset
                m_loadedAssetBundles.Add(pair.Key, newABInfo);
                checkToAddDependenceCount(newABInfo,pair.Key);
                target.Add(pair.Key);
            }
        }
        //已经结束的下载任务从列表中移除
        foreach (var abName in target)
        {
            // The WWW is disposed only after its AssetBundle has been stored.
            ResourceLoadInfo info = m_downloadingWWWs[abName];
            m_downloadingWWWs.Remove(abName);
            info.dispose();
            info = null;
            LoadNext();
        }
        //执行一次asset加载
        int i = 0;
        // Operations are ticked after downloads are processed, so they see bundles that finished
        // in this same frame. The index advances only when nothing was removed.
        while (i < m_inProgressOperations.Count)
        {
            if (!m_inProgressOperations[i].Update())
            {
                m_inProgressOperations.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// Only AddLoading (a download started by this call) leads LoadAssetBundle to request
    /// dependencies; the other states mean the work was already done, is in progress, or is queued.
    /// </summary>
    public enum CurLoadState
    {
        HadLoad = 0,
        Loading = 1,
        HadWarting = 2,
        AddWarting = 3,
        AddLoading = 4
    }

    private class ResourceLoadInfo
    {

        public string abname;
        public bool isOtherDependence;
        public WWW download;
        /// <summary>
        /// One-shot flag: it lets a single direct request add a reference to a download that was
        /// started as a dependency.
        /// </summary>
        private bool isDenfencesAndPrefab;
        public ResourceLoadInfo(string name, WWW download, bool isDependence)
        {
            abname = name;
            isOtherDependence = isDependence;
            this.download = download;
            isDenfencesAndPrefab = false;
        }

        /// <summary>
        /// Returns true at most once per download, and never for a download that was started
        /// directly.
        /// </summary>
        public bool canAddReferenceCount()
        {
            if (isOtherDependence && !isDenfencesAndPrefab)
            {
                isDenfencesAndPrefab = true;
                return true;
            }
            return false;
        }

        public void dispose()
        {
            abname = null;

            // Also disposes the WWW, so this must run only after its bundle has been taken.
            download.Dispose();
            download = null;
        }
    }
}
