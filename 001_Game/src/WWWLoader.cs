using UnityEngine;
using System.Collections;
using LuaInterface;
using System;
using System.IO;

public class WWWLoader : MonoBehaviour
{

    /// <summary>
    /// Null until Awake runs. LoadAsync and LoadAndSave dereference it, so calling them before
    /// Awake throws a NullReferenceException.
    /// </summary>
    public static WWWLoader instance = null;

    private void Awake()
    {
        instance = this;
    }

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
            // The WWW and the callback are released after the call, also when it throws.
            if (callback != null)
            {
                // The callback runs even when the request failed, so it has to check the WWW's
                // error itself.
                callback.Call(loadWWW);
            }
        }
        catch (Exception e)
        {
            Debugger.LogError(e.Message + ":" + e.StackTrace);
        }
        finally
        {
            if (callback != null)
                callback.Release();
            loadWWW.Dispose();
        }
    }
    /**
     * 加载，保存Asset ，参数保存的路径存储  
     */
    static IEnumerator loadAndSave(string url, string savePath, LuaFunction callback)
    {
        WWW loadWWW = new WWW(url);
        yield return loadWWW;
        try
        {
            if (loadWWW.error == null)
            {
                // savePath needs a '/'. Without one, LastIndexOf gives -1 and Substring throws; a
                // failed save is logged and the callback is released without a call.
                int index = savePath.LastIndexOf('/');
                string dirPath = savePath.Substring(0, index);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                // An existing file at savePath is overwritten.
                File.WriteAllBytes(savePath, loadWWW.bytes);
            }
            if (callback != null)
            {
                // The callback runs whether or not the bytes were saved; only an exception during
                // the save skips it.
                callback.Call(loadWWW);
            }
        }
        catch (Exception e)
        {
            Debugger.LogError(e.Message + ":" + e.StackTrace);
        }
        finally
        {
            if (callback != null)
                callback.Release();
            loadWWW.Dispose();
        }
    }
}
