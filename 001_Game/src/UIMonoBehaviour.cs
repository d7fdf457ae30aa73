/*
 * Binds a GameObject to a Lua module named by luaPath: Awake requires the module, calls its create
 * function and stores the returned table with gameObject and transform set on it; Start and
 * OnDestroy forward to same-named functions on that table before OnDestroy releases it.
 */
using System;
using UnityEngine;
using LuaInterface;


public class UIMonoBehaviour : MonoBehaviour {

  

    //这个SelfTable是用来每次create一个对象进去的 里面是包含该MonoBehaviour的 GameObject Transform的对象的
    LuaTable inst;
    private static string str_Start = "Start";
    private static string str_OnDestroy = "OnDestroy";
    public string luaPath;

    void Awake()
    {
        try
        {
            // Any failure in this block, such as a module that returns no table, is logged with
            // luaPath and not rethrown.
            LuaTable table = Lua.lua.Require(luaPath) as LuaTable;
            if (table == null)
            {
                throw new LuaException(string.Format("  {0} return null", luaPath));
            }
            LuaFunction ctor = table.RawGetFunc("create");
            try
            {
                inst = ctor.Call()[0] as LuaTable;
            }
            finally
            {
                // The function handle is released even if the call throws.
                ctor.Release();
            }
           
            inst["gameObject"] = this.gameObject;
            inst["transform"] = this.transform;
        }
        catch (Exception e)
        {
            Debugger.LogError("{0}:{1}", luaPath, e.ToString());
        }
    }

    void Start()
    {
        GetAndCallFunc(str_Start);
    }

    void OnDestroy()
    {
        GetAndCallFunc(str_OnDestroy);
        if (inst != null)
            inst.Release();
    }

    void GetAndCallFunc(string func_name)
    {
        // Functions are optional and receive the instance as their first argument; without an
        // instance (Awake failed) nothing runs.
        if (inst == null)
            return;
        LuaFunction func = inst.RawGetFunc(func_name);
        if (func != null)
        {
            func.Call(inst);
            func.Release();
        }
    }

    static LuaScriptMgr Lua
    {
        get
        {  
            return LuaManager.Lua;
        }
    }

    /// <summary>
    /// Returns the instance table, which is null if Awake failed before it was created.
    /// </summary>
    public LuaTable GetLuaTable()
    {
        return inst;
    }


}
