/*
 * Checks that a Lua script can bind a C# type by key through LuaBinder, then construct it, call
 * its methods and read and write its properties, and checks how repeated and unknown keys are
 * handled.
 */
using System;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Scripts reach the game's C# types by asking LuaBinder for them through the Lua state that
    // LuaManager creates.
    public class LuaBindingTests
    {
        [Fact]
        public void ScriptAsksForATypeAndUsesIt()
        {
            EngineLoop.Reset();
            object[] r = LuaChunk.Run(@"
                LuaBinder.Bind('GameObject')
                local go = UnityEngine.GameObject.New('hero')
                go:SetActive(false)
                local active = go.activeSelf
                go.name = 'villain'
                local ok, err = pcall(UnityEngine.GameObject.New, 1, 2)
                return go, active, go.name, ok, err");

            GameObject go = Assert.IsType<GameObject>(r[0]);
            Assert.Equal("villain", go.name);
            Assert.False(go.activeSelf);
            Assert.Equal(false, r[1]);
            Assert.Equal("villain", r[2]);
            Assert.Equal(false, r[3]);
            // Wrong argument types make the constructor raise a Lua error, which pcall turns into
            // false plus the message.
            Assert.Contains("invalid arguments to method: UnityEngine.GameObject.New", (string)r[4]);
        }

        [Fact]
        public void BinderRegistersAKeyOnceIgnoresUnknownKeysAndUsesDottedNames()
        {
            object[] r = LuaChunk.Run(@"
                LuaBinder.Bind('Game_UI_KToggle')
                LuaBinder.Bind('Game_UI_KToggle')
                local ok = pcall(LuaBinder.Bind, 'NoSuchType')
                return Game.UI.KToggle.GetClassType(), ok, NoSuchType");

            Assert.Equal(typeof(Game.UI.KToggle), r[0]);
            Assert.Equal(true, r[1]);
            Assert.Null(r[2]);
            // Binding a key twice leaves one entry; an unknown key raises nothing and defines no
            // global, yet it is still recorded in wrapList. Underscores in a key become the dotted
            // path Game.UI.KToggle.
            Assert.Single(LuaBinder.wrapList.FindAll(k => k == "Game_UI_KToggle"));
            Assert.Contains("NoSuchType", LuaBinder.wrapList);
        }
    }
}
