/*
 * Wraps one loaded AssetBundle and serves its assets by name, caching each loaded asset, its
 * request and one instantiated copy per name. Constructing it records the bundle's asset file
 * names. Each first successful load removes the matching name, and when none are left the bundle
 * is unloaded with Unload(false), which keeps the loaded objects. The reference count starts at 1
 * and only grows here, and canAddReferenceCount lets the Defence-and-prefab flag be claimed once.
 * dispose unloads the bundle, destroys the cached instances and nulls every cache.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class AssetBundleInfo
{
    private List<string> asset_name_list;//该AssetBundle 里面资源的名字

    public AssetBundle m_assetBundle;
    /// <summary>
    /// Loaded assets keyed by the name callers pass; a Unity object that was destroyed compares
    /// equal to null, so it is loaded again.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> m_assetDic = new Dictionary<string, UnityEngine.Object>();
    private Dictionary<string, AssetBundleRequest> m_abrDic = new Dictionary<string, AssetBundleRequest>();

    /// <summary>
    /// One live copy per asset name, made by GetAssetInstance and destroyed in dispose.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> m_instanceDic = new Dictionary<string, UnityEngine.Object>();

    public bool isOtherDefencence;//assetBundle里是否包含Defence
    public bool isDenfencesAndPrefab;//该AssetBundleInfo是否既是Defence又是prefab
    public int m_referencedCount;//被其他AssetBundle依赖次数

    public AssetBundleInfo(AssetBundle assetBundle,bool isOtherDefencence)
    {
        this.isOtherDefencence = isOtherDefencence;
        this.isDenfencesAndPrefab = false;
        m_assetBundle = assetBundle;
        // Starts at 1 for this info's own load; the add methods raise it and nothing here lowers
        // it.
        m_referencedCount = 1;
        setAssetNameList();
    }

    public T GetAsset<T>(string assetName) where T : UnityEngine.Object
    {
        if (m_assetDic == null)
        {
            return null;
        }
        UnityEngine.Object obj;
        m_assetDic.TryGetValue(assetName, out obj);
        if (obj!=null)
        {
            return obj as T;
        }
        else
        {
            //从AessetBundle中加载资源
            if (m_assetBundle != null)
            {
                AssetBundleRequest assetRequest = m_assetBundle.LoadAssetAsync(assetName, typeof(T));
                // Only a request that finished at once is used; otherwise null is returned and the
                // request is not kept, so the next call starts another.
                if (assetRequest != null&&assetRequest.isDone)
                {
                    obj = assetRequest.asset;
                    // Set, not added: a name cached as null (missing from the bundle) is asked for
                    // again and overwritten.
                    m_assetDic[assetName] = obj;
                    m_abrDic[assetName] = assetRequest;
                    // Marks this asset as loaded, which may unload the bundle.
                    checkCanUnloadAssetBundle(assetName);
                    return obj as T;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }

    public bool canAddReferenceCount()
    {
        // True only on the first call while isOtherDefencence is set; later calls see
        // isDenfencesAndPrefab already true and return false.
        if (isOtherDefencence==true&& isDenfencesAndPrefab==false)
        {
            this.isDenfencesAndPrefab = true;
            return true;
        }
        else
        {
            return false;
        }
    }


    public void addBundleInfoReferencedCount()
    {
        this.m_referencedCount++;
    }
    public void addBundleInfoReferencedCount(int addNum)
    {
        this.m_referencedCount += addNum;
    }

    public bool canResUnload()
    {
        // Empty once every name from setAssetNameList has been matched by a load.
        if (this.asset_name_list.Count>0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public T GetAssetInstance<T>(string assetName) where T : UnityEngine.Object
    {
        UnityEngine.Object obj;
        //从实例化的资源中加载资源
        m_instanceDic.TryGetValue(assetName, out obj);
        // The same instance is returned on every call for this name while it is not destroyed.
        if (obj!=null)
        {
            return obj as T;
        }

        //从字典中加载资源并实例化
        m_assetDic.TryGetValue(assetName, out obj);
        if (obj != null)
        {
            UnityEngine.Object instantiate = UnityEngine.Object.Instantiate(obj);
            // A destroyed instance is replaced by the new copy.
            m_instanceDic[assetName] = instantiate;
            return instantiate as T;
        }

        //从AssetBundle中加载资源
        if (m_assetBundle!=null)
        {
            AssetBundleRequest assetRequest = m_assetBundle.LoadAssetAsync(assetName, typeof(T));
            if (assetRequest!=null&&assetRequest.isDone)
            {
                obj = assetRequest.asset;
                m_assetDic[assetName] = obj;
                m_abrDic[assetName] = assetRequest;
                //实例资源
                UnityEngine.Object instantiate = UnityEngine.Object.Instantiate(obj);
                m_instanceDic[assetName] = instantiate;
                checkCanUnloadAssetBundle(assetName);
                return instantiate as T;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    public AssetBundleRequest getAssetBundleRequest(string assetName, System.Type type)
    {
        // Returns the request cached by a completed load, whatever its type; otherwise starts a
        // new request that is not cached.
        if (m_abrDic!=null&&m_abrDic.ContainsKey(assetName))
        {
            return m_abrDic[assetName];
        }
        else
        {
            return m_assetBundle.LoadAssetAsync(assetName, type);
        }
    }

    /// <summary>
    /// 释放所有引用，以销毁
    /// </summary>
    public void dispose()
    {
        if (m_assetBundle!=null)
        {
            // Unload(false) frees the bundle but leaves assets loaded from it alive.
            m_assetBundle.Unload(false);
            m_assetBundle = null;
        }
        if (m_assetDic != null)
        {
            foreach (KeyValuePair<string, UnityEngine.Object> item in m_assetDic)
            {
                UnityEngine.Object thing = item.Value;
                thing = null;
            }
        }

        if (m_instanceDic != null)
        {
            foreach (KeyValuePair<string, UnityEngine.Object> item in m_instanceDic)
            {
                UnityEngine.Object thing = item.Value;
                string thingName = item.Key;
                Debug.Log("删除了实例_______________________________________________________" + thingName);
                // Instances are destroyed here, while the loaded assets themselves are not
                // destroyed.
                UnityEngine.Object.Destroy(thing);
            }
        }

        m_assetDic = null;
        m_abrDic = null;
        m_instanceDic = null;
        asset_name_list = null;
    }

    private void setAssetNameList()
    {
        asset_name_list = new List<string>();

        string[] allAssetNames = m_assetBundle.GetAllAssetNames();
        for (int i = 0; i < allAssetNames.Length; i++)
        {
            string assetName = allAssetNames[i];
            // Only the part after the last slash is kept, so a path such as assets/ui/icon.png
            // becomes icon.png.
            int index = assetName.LastIndexOf('/');
            if (index != -1)
            {
                assetName = assetName.Substring(index + 1);
            }
            asset_name_list.Add(assetName);
        }
    }

    private void checkCanUnloadAssetBundle(string assetName)
    {
        // Lowercased before matching; for a call with Icon, the checks try icon, then icon.prefab,
        // then icon.png, and the loop below matches any other extension such as icon.mat.
        assetName = assetName.ToLower();
        string assetName_pre = assetName + ".prefab";
        string assetName_png = assetName + ".png";
 

        if (asset_name_list.Contains(assetName))
        {
            asset_name_list.Remove(assetName);
        }
        else if (asset_name_list.Contains(assetName_pre))
        {
            asset_name_list.Remove(assetName_pre);
        }
        else if (asset_name_list.Contains(assetName_png))
        {
            asset_name_list.Remove(assetName_png);
        }
        else
        {
            foreach (string item in asset_name_list)
            {
                int index = item.LastIndexOf('.');
                if (index!=-1)
                {
                    string itemStr = item.Substring(0, index);
                    if (itemStr==assetName)
                    {
                        asset_name_list.Remove(item);
                        // The break right after Remove ends the foreach before it would step over
                        // the changed list.
                        break;
                    }
                }
            }
        }

        // When the last listed name has been loaded, the bundle's data is released while the
        // cached assets and instances stay usable.
        if (canResUnload())
        {
            m_assetBundle.Unload(false);
        }
    }
}
