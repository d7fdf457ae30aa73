using UnityEngine;
using UnityEngine.SceneManagement;
using LuaInterface;
using System.Collections;

/// <summary>
/// Loads and unloads levels for Lua; ManagerFactory.Setup adds it to the root object.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    public static LevelLoader Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Loads the level beside those already loaded; callback gets the level name once it has loaded.
    /// </summary>
    public static void LoadLevelAsync(string levelName, LuaFunction callback)
    {
        Instance.StartCoroutine(load(levelName, callback));
    }

    public static void UnloadScene(string levelName)
    {
        SceneManager.UnloadScene(levelName);
    }

    static IEnumerator load(string levelName, LuaFunction callback)
    {
        yield return SceneManager.LoadSceneAsync(levelName, LoadSceneMode.Additive);
        if (callback != null)
        {
            callback.Call(levelName);
            callback.Release();
        }
    }
}
