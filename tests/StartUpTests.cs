/*
 * Starts the game by adding StartUp to a "StartUp" object, then checks the added components, the
 * engine settings, and how Lua's Update and Main's paused field follow EngineLoop frames and
 * pauses. Both tests use one shared engine and Lua state, so each resets EngineLoop first and
 * undoes its Lua globals or metatables at the end.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The game's start as the engine does it: a "StartUp" object with StartUp, then frames.
    public class StartUpTests
    {
        [Fact]
        public void StartUpSetsUpTicksEveryFrameAndForwardsPause()
        {
            EngineLoop.Reset();
            GameObject root = new GameObject("StartUp");
            root.AddComponent<StartUp>();

            Assert.NotNull(root.GetComponent<LevelLoader>());
            Assert.NotNull(root.GetComponent<WWWLoader>());
            Assert.NotNull(root.GetComponent<LoginUtil>());
            // Single, not just NotNull: StartUp adds exactly one AndroidProxy.
            Assert.Single(root.GetComponents<AndroidProxy>());
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

            LuaChunk.Run("function Update() ticks = (ticks or 0) + 1 end");
            EngineLoop.Step();
            EngineLoop.Step();
            LuaTable main = LuaManager.Lua.Require("Main.Main") as LuaTable;
            Assert.Equal(false, main["paused"]);
            // Each Step calls the global Update once; Lua numbers come back as double.
            Assert.Equal(2.0, LuaChunk.Run("return ticks")[0]);

            EngineLoop.SetPause(true);
            Assert.Equal(true, main["paused"]);

            // A second Setup while set up adds nothing.
            ManagerFactory.Instance.Setup();
            Assert.Single(root.GetComponents<LevelLoader>());
            // A restart in one frame: Clear, then Setup adds loaders that outlive the frame.
            ManagerFactory.Instance.Clear();
            ManagerFactory.Instance.Setup();
            EngineLoop.Step();
            // The loaders added after Clear outlive the frame, and there is still only one of
            // each.
            Assert.Single(root.GetComponents<LevelLoader>());
            Assert.Single(root.GetComponents<WWWLoader>());

            Object.DestroyImmediate(root);
            // Removes Update so that Steps in later tests do not tick it.
            LuaChunk.Run("Update = nil");
        }

        [Fact]
        public void PauseHookErrorGoesToPrintLog()
        {
            EngineLoop.Reset();
            GameObject root = new GameObject("StartUp");
            root.AddComponent<StartUp>();
            LuaTable main = LuaManager.Lua.Require("Main.Main") as LuaTable;
            PrintLog._error = string.Empty;
            // Removing the key means the later pause write goes through __newindex, since that
            // metamethod only fires for absent keys.
            main["paused"] = null;

            // The hook kept at start raises when Main's state is broken.
            LuaChunk.Run("local m = require('Main.Main'); setmetatable(m, {__newindex = function() error('pause failed') end})");
            EngineLoop.SetPause(true);
            Assert.Contains("pause failed", PrintLog._error);
            // Clears the metatable so that later pauses write paused again.
            LuaChunk.Run("setmetatable(require('Main.Main'), nil)");
            Object.DestroyImmediate(root);
        }
    }
}
