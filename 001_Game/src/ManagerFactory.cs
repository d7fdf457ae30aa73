/*
 * Lazily created singleton that wires the game's managers onto one root GameObject and forwards
 * per-frame updates to them. RootGameObject must be assigned before Setup, which adds each loader
 * component only if the root lacks it and runs at most once until Clear resets the flag. The
 * manager references are static; Update, LateUpdate and FixedUpdate depend on Setup having filled
 * them.
 */
using UnityEngine;
using LuaInterface;

public class ManagerFactory
{
    private static ManagerFactory mInstance = null;

    private static LevelLoader mLevelLoader = null;
    private static WWWLoader mWWWLoader = null;
    private static LoginUtil mLoginUtil = null;
    private static ResourceManager mResourceManager = null;

    private static LuaManager mLuaManager = null;
    private static NetworkManager mNetworkManager = null;

    public static ManagerFactory Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ManagerFactory();
            }

            return mInstance;
        }
    }

    public GameObject RootGameObject
    {
        set
        {
            mRootGameObject = value;
        }
        get
        {
            return mRootGameObject;
        }
    }

    /// <summary>
    /// Unlike the manager fields, the root is held per instance, but Instance only ever hands out
    /// one object.
    /// </summary>
    private GameObject mRootGameObject;

    protected static bool m_isSetUp = false;

    public void Setup()
    {
        if (m_isSetUp) return;

        // AndroidProxy.init runs on every platform except the Windows editor, including other
        // editors.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            AndroidProxy.init();
        }


        // After Clear, LoginUtil and ResourceManager are still on the root, so these lookups reuse
        // them instead of adding duplicates.
        mLevelLoader = mRootGameObject.GetComponent<LevelLoader>();
        if (null == mLevelLoader)
        {
            mLevelLoader = mRootGameObject.AddComponent<LevelLoader>();
        }

        mWWWLoader = mRootGameObject.GetComponent<WWWLoader>();
        if (null == mWWWLoader)
        {
            mWWWLoader = mRootGameObject.AddComponent<WWWLoader>();
        }

        mLoginUtil = mRootGameObject.GetComponent<LoginUtil>();
        if (null == mLoginUtil)
        {
            mLoginUtil = mRootGameObject.AddComponent<LoginUtil>();
        }

        mResourceManager = mRootGameObject.GetComponent<ResourceManager>();
        if (null == mResourceManager)
        {
            mResourceManager = mRootGameObject.AddComponent<ResourceManager>();
        }

        mLuaManager = LuaManager.Instance;
        mNetworkManager = NetworkManager.Instance;

        m_isSetUp = true;
    }

    /// <summary>
    /// Destroys only the two loaders, at once, so a Setup in the same frame adds new ones;
    /// LoginUtil stays on the root object and mLoginUtil keeps its reference.
    /// </summary>
    public void Clear()
    {
        if (!m_isSetUp)
            return;

        Object.DestroyImmediate(mLevelLoader);
        mLevelLoader = null;

        Object.DestroyImmediate(mWWWLoader);
        mWWWLoader = null;

        mLuaManager = null;
        mNetworkManager = null;
        m_isSetUp = false;
    }

    public LoginUtil LoginMgr()
    {
        return mLoginUtil;
    }

    public void Update()
    {
        // Called before Setup or after Clear, these references are null and the calls throw.
        mLuaManager.Update();
        mNetworkManager.Update();

        // TimerManger advances here, after Lua and networking, with the frame's deltaTime.
        TimerManger.Instance.Update(Time.deltaTime);
    }

    public void LateUpdate()
    {
        mLuaManager.LateUpdate();
    }

    public void FixedUpdate()
    {
        mLuaManager.FixedUpdate();
    }
}
