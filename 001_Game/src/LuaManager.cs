using UnityEngine;
using LuaInterface;
using System;

/// <summary>
/// Owns the game's Lua state. Each tick calls the scripts' global Update, LateUpdate and
/// FixedUpdate functions where the scripts define them.
/// </summary>
public class LuaManager
{
    private static LuaManager mInstance = null;

    private LuaScriptMgr mLua = new LuaScriptMgr();

    // Scripts ask for a C# type by its wrapper's key, e.g. LuaBinder.Bind("Game_UI_KToggle"); the
    // type is then reachable under its registered name.
    private LuaManager()
    {
        LuaScriptMgr.RegisterLib(mLua.lua.L, "LuaBinder", new LuaMethod[] { new LuaMethod("Bind", Bind) });
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Bind(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        LuaBinder.Bind(L, LuaScriptMgr.GetLuaString(L, 1));
        return 0;
    }

    public static LuaManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new LuaManager();
            }
            return mInstance;
        }
    }

    public static LuaScriptMgr Lua
    {
        get
        {
            return Instance.mLua;
        }
    }

    public void Update()
    {
        CallGlobal("Update", Time.deltaTime);
    }

    public void LateUpdate()
    {
        CallGlobal("LateUpdate");
    }

    public void FixedUpdate()
    {
        CallGlobal("FixedUpdate", Time.deltaTime);
    }

    // A script error is logged and the next frame calls the function again.
    private void CallGlobal(string name, params object[] args)
    {
        LuaFunction func = mLua.lua.GetFunction(name);
        if (func == null)
        {
            return;
        }
        try
        {
            func.Call(args);
        }
        catch (Exception e)
        {
            Debugger.LogError("{0}:{1}", name, e.ToString());
        }
        finally
        {
            func.Release();
        }
    }
}
