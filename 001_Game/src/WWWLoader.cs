using UnityEngine;
using System.Collections;
using LuaInterface;
using System;
using System.IO;

public class WWWLoader : MonoBehaviour
{

    public static WWWLoader instance = null;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// instance is set in Awake. A call made before a WWWLoader is awake throws
    /// NullReferenceException.
    /// </summary>
    public static void LoadAsync(string url,LuaFunction callback)
    {
        instance.StartCoroutine(load(url, callback));
    }
    /**
     * 加载更新文件，保存到savePath
     */
    public static void LoadAndSave(string url, string savePath, LuaFunction callback)
    {
        instance.StartCoroutine(loadAndSave(url, savePath, callback));     
    }

    //下载文件 url 
    static IEnumerator load(string url,LuaFunction callback)
    {       
        WWW loadWWW = new WWW(url);   
        yield return loadWWW;
        try
        {
            // The WWW is released only when there is a callback, and only after that callback
            // returns without throwing.
            if (callback != null)
            {
                callback.Call(loadWWW);
                callback.Release();
                callback = null;
                loadWWW.Dispose();
            }
        }
        catch (Exception e)
        {
            Debugger.LogError(e.Message + ":" + e.StackTrace);
        }
    }
    /**
     * 加载，保存Asset ，参数保存的路径存储  
     */
    static IEnumerator loadAndSave(string url, string savePath, LuaFunction callback)
    {
        WWW loadWWW = new WWW(url);
        yield return loadWWW;
        // A failed download writes nothing but still reaches the callback, which must check error.
        if (loadWWW.error == null)
        {
            // savePath needs a '/'. Without one, LastIndexOf gives -1 and Substring throws.
            int index = savePath.LastIndexOf('/');
            string dirPath = savePath.Substring(0, index);
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            File.WriteAllBytes(savePath, loadWWW.bytes);
        }
        try
        {
            if (callback != null)
            {
                callback.Call(loadWWW);
                callback.Release();
                callback = null;
                loadWWW.Dispose();
            }
        }
        catch (Exception e)
        {
            Debugger.LogError(e.Message + ":" + e.StackTrace);
        }
    }
}
