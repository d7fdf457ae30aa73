/*
 * Exposes the RtCamera component to Lua scripts: Register installs four callbacks under the name
 * "RtCamera", with MonoBehaviour as the base type, and each callback reads its arguments from the
 * Lua stack at L and returns how many values it pushed back.
 */
using System;
using LuaInterface;

public class RtCameraWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("UpdateRTCamera", UpdateRTCamera),
            new LuaMethod("New", _CreateRtCamera),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[]
        {
        };

        LuaScriptMgr.RegisterLib(L, "RtCamera", typeof(RtCamera), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateRtCamera(IntPtr L)
    {
        // Lua scripts cannot construct an RtCamera, so calling New raises a Lua error.
        LuaDLL.luaL_error(L, "RtCamera class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    static Type classType = typeof(RtCamera);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateRTCamera(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Index 1 is the self argument passed by a colon call such as cam:UpdateRTCamera().
        RtCamera obj = (RtCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "RtCamera");
        obj.UpdateRTCamera();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Any argument that is not a UnityEngine.Object becomes null through the as casts, and the
        // comparison uses Unity's overloaded == rather than plain reference equality.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
