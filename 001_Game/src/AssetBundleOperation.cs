using UnityEngine;
using System.Collections;

/// <summary>
/// A step of ResourceManager's loading that a coroutine waits on (yield return StartCoroutine(op))
/// until IsDone. ResourceManager.Update calls Update every frame until it returns false.
/// </summary>
public abstract class AssetBundleOperation : IEnumerator
{
    public object Current
    {
        get { return null; }
    }

    public bool MoveNext()
    {
        return !IsDone();
    }

    public void Reset()
    {
    }

    abstract public bool Update();

    abstract public bool IsDone();
}

/// <summary>
/// An operation that ends with an asset.
/// </summary>
public abstract class AssetBundleAssetOperation : AssetBundleOperation
{
    public abstract T GetAsset<T>() where T : UnityEngine.Object;
}

/// <summary>
/// Waits for a bundle (and its dependencies) to load, then requests one asset from it.
/// </summary>
public class AssetBundleLoadAssetOperation : AssetBundleAssetOperation
{
    protected string m_assetBundleName;
    protected string m_assetName;
    protected string m_downloadingError;
    protected System.Type m_type;
    protected AssetBundleRequest m_request = null;
    // The bundle was found and the request made (null when the bundle has nothing to give).
    protected bool m_requested = false;

    public AssetBundleLoadAssetOperation(string bundleName, string assetName, System.Type type)
    {
        m_assetBundleName = bundleName;
        m_assetName = assetName;
        m_type = type;
    }

    public override bool Update()
    {
        if (m_requested)
            return false;

        AssetBundleInfo bundle = ResourceManager.GetLoadedAssetBundle(m_assetBundleName, out m_downloadingError);
        if (bundle == null)
            return true;

        m_request = bundle.getAssetBundleRequest(m_assetName, m_type);
        m_requested = true;
        return false;
    }

    public override bool IsDone()
    {
        // A failed download ends the wait without an asset.
        if (!m_requested && m_downloadingError != null)
        {
            Debugger.LogError(m_downloadingError);
            return true;
        }
        return m_requested && (m_request == null || m_request.isDone);
    }

    public override T GetAsset<T>()
    {
        if (m_request != null && m_request.isDone)
            return m_request.asset as T;
        return null;
    }
}
