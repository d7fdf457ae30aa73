/*
 * Polls ResourceManager for the named bundle on each Update, returning true to keep polling until
 * it is loaded; IsDone ends the wait once the bundle exists or an error string came back.
 */
using UnityEngine;
public class AssetBudleSceneOperation: AssetBundleOperation
{
    AssetBundleInfo m_bundle;
    protected string m_downloadingError;
    string m_assetBundleName;
    public AssetBudleSceneOperation(string assetBundleName)
    {
        m_assetBundleName = assetBundleName;
    }

    public override bool Update()
    {
        m_bundle = ResourceManager.GetLoadedAssetBundle(m_assetBundleName, out m_downloadingError);

        if (m_bundle != null)
            return false;
        else
            return true;
    }

    public override bool IsDone()
    {
        // An error with no bundle also counts as done, and it is logged on each such call.
        if (m_bundle == null && m_downloadingError != null)
        {
            Debugger.LogError(m_downloadingError);
            return true;
        }
        return m_bundle != null;
    }
}
