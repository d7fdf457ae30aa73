using LuaInterface;
using Xunit;

namespace Tests
{
    // Runs a Lua chunk on the game's Lua state with the arguments as "..." and returns its results.
    static class LuaChunk
    {
        public static object[] Run(string code, params object[] args)
        {
            object[] loaded = LuaManager.Lua.lua.GetFunction("load").Call(code);
            Assert.True(loaded[0] is LuaFunction, loaded.Length > 1 ? loaded[1] as string : code);
            return ((LuaFunction)loaded[0]).Call(args);
        }
    }
}
