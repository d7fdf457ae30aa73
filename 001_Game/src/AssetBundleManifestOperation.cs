/*
 * Loads a bundle's manifest through the base asset-load operation and, once its request completes,
 * stores it on ResourceManager; Update returns true while still waiting.
 */
using UnityEngine;
using System;

public class AssetBundleManifestOperation : AssetBundleLoadAssetOperation
{

    public AssetBundleManifestOperation(string bundleName, string assetName, System.Type type)
        : base(bundleName, assetName, type)
    {

    }

    public override bool Update()
    {
        base.Update();

        if (m_request != null && m_request.isDone)
        {
            ResourceManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>(); 
            return false;
        }
        else
        {

            return true;
        }
    }
}
