using UnityEngine;
using LuaInterface;
using System.Collections;

/// <summary>
/// Sends the login request to the login page for Lua; ManagerFactory.Setup adds it to the root object.
/// </summary>
public class LoginUtil : MonoBehaviour
{
    /// <summary>
    /// Posts the table's fields as a form to url. callback gets the page's reply, or nil when the
    /// request failed (the error is logged).
    /// </summary>
    public void RequestPHPData(string url, LuaTable fields, LuaFunction callback)
    {
        WWWForm form = new WWWForm();
        if (fields != null)
        {
            foreach (object key in fields.Keys)
            {
                form.AddField(key.ToString(), fields[key].ToString());
            }
            fields.Release();
        }
        StartCoroutine(request(url, form, callback));
    }

    IEnumerator request(string url, WWWForm form, LuaFunction callback)
    {
        WWW www = new WWW(url, form);
        yield return www;
        string reply = null;
        if (www.error != null)
        {
            Debugger.LogError("RequestPHPData " + url + ": " + www.error);
        }
        else
        {
            reply = www.text;
        }
        www.Dispose();
        if (callback != null)
        {
            callback.Call(reply);
            callback.Release();
        }
    }
}
