/*
 * Drives the phone-side bridges the way scripts do. NewFNSdk, SpeechUtil and OpenUrl send requests
 * through AndroidProxy; the device's answers come back as JSON callbacks on later frames and reach
 * Lua through the static callLuaDelegate fields. The utilities are called through their registered
 * wraps. Because those fields and flags are static, StartPhone puts them back to their launch
 * values, and each test moves time forward with EngineLoop.Step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The platform bridges (NewFNSdk, SpeechUtil, OpenUrl over AndroidProxy and the device
    // stand-in) and the small utilities the scripts call through their wrappers.
    public class PlatformTests
    {
        static LuaScriptMgr Mgr
        {
            get { return LuaManager.Lua; }
        }

        static void SetStatic(Type type, string field, object value)
        {
            // Static fields keep their values across tests in one process; a null target is how
            // reflection sets a static field.
            type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
        }

        // A fresh engine and a freshly started phone: the "StartUp" object with its AndroidProxy
        // (the device starts its SDK and sends ACT_INIT_SUCC on the next frame), and the SDK
        // classes as at launch.
        static AndroidProxy StartPhone()
        {
            EngineLoop.Reset();
            SetStatic(typeof(NewFNSdk), "has_call_init", false);
            SetStatic(typeof(NewFNSdk), "has_init_succ", false);
            SetStatic(typeof(NewFNSdk), "_supportFunction", null);
            SetStatic(typeof(NewFNSdk), "callLuaDelegate", null);
            SetStatic(typeof(SpeechUtil), "has_init", false);
            SetStatic(typeof(SpeechUtil), "callLuaDelegate", null);
            GameObject root = new GameObject("StartUp");
            AndroidProxy.init();
            // After init the proxy is found on the StartUp object.
            return root.GetComponent<AndroidProxy>();
        }

        static bool Logged(string text)
        {
            // Matches a substring of any logged message.
            return Debug.Messages.Any(m => m.text.Contains(text));
        }

        [Fact]
        public void SdkInitsFromLuaAndRefusesLoginAndPay()
        {
            StartPhone();
            NewFNSdkWrap.Register(Mgr.lua.L);
            OpenUrlWrap.Register(Mgr.lua.L);
            LuaChunk.Run(@"sdk_got = {}
                NewFNSdk.callLuaDelegate = function(act, msg) sdk_got[#sdk_got + 1] = act end
                NewFNSdk.Init()");

            EngineLoop.Step();      // ACT_INIT_SUCC: the support list is asked for
            EngineLoop.Step();      // ACT_CHECK_SUPPORT
            Assert.Equal("ACT_SDK_INIT_FINISH", LuaChunk.Run("return table.concat(sdk_got, ',')")[0]);
            // The device's list supports logout but not showBBS.
            Assert.Equal(new object[] { true, false }, LuaChunk.Run("return NewFNSdk.IsSupportFunction('logout'), NewFNSdk.IsSupportFunction('showBBS')"));

            LuaChunk.Run(@"NewFNSdk.Init()
                NewFNSdk.Login()
                NewFNSdk.Pay('u1', 'gem', 'a gem', '6', '1', 10, 'p1', 'coin', 's1', 'r', 'id', '3', 'x')
                NewFNSdk.LogLoginFinish('u1')
                OpenUrl.Open('http://example.org/')");
            EngineLoop.Step();
            // The second Init answers with finish at once because the list is already in; login
            // and pay are refused, and both failures reach Lua in call order.
            Assert.Equal("ACT_SDK_INIT_FINISH,ACT_SDK_INIT_FINISH,ACT_LOGIN_FAILED,ACT_PAY_FAILED", LuaChunk.Run("return table.concat(sdk_got, ',')")[0]);
            Assert.True(Logged("logLoginFinish(u1)"));
            Assert.True(Logged("openUrl(http://example.org/)"));
        }

        [Fact]
        public void SdkRepliesKeepOnlyExactTrueAddUnknownKeysAndDropEarlyMessages()
        {
            AndroidProxy proxy = StartPhone();
            List<string> got = new List<string>();
            NewFNSdk.Init();
            // With no delegate set yet, a callback from the device is dropped rather than kept for
            // later.
            proxy.OnAndroidCallback("{\"Action\":\"ACT_LOGOUT\"}");        // before Lua: dropped
            NewFNSdk.callLuaDelegate = (act, msg) => got.Add(act);
            NewFNSdk.Init();                                               // registers nothing more
            EngineLoop.Step();                                             // ACT_INIT_SUCC

            proxy.OnAndroidCallback("{\"Action\":\"ACT_CHECK_SUPPORT\",\"msg\":\"logout\\u0001True\\u0001qqGroup\\u0001true\\u0001showBBS\\u00011\"}");
            Assert.Equal(new[] { "ACT_SDK_INIT_FINISH" }, got);
            Assert.False(NewFNSdk.IsSupportFunction("logout"));
            Assert.False(NewFNSdk.IsSupportFunction("showBBS"));
            Assert.True(NewFNSdk.IsSupportFunction("qqGroup"));
            Assert.False(NewFNSdk.IsSupportFunction("unheardOf"));

            NewFNSdk.Init();                                               // after the list: at once
            Assert.Equal(new[] { "ACT_SDK_INIT_FINISH", "ACT_SDK_INIT_FINISH" }, got);

            // A trailing separator leaves a field without a value.
            proxy.OnAndroidCallback("{\"Action\":\"ACT_CHECK_SUPPORT\",\"msg\":\"logout\\u0001true\\u0001\"}");
            Assert.True(NewFNSdk.IsSupportFunction("logout"));
            Assert.Equal(3, got.Count);
        }

        [Fact]
        public void VoiceCallAnswersLuaWithItsFailure()
        {
            StartPhone();
            EngineLoop.Step();      // the SDK's init message goes by first
            SpeechUtilWrap.Register(Mgr.lua.L);
            // Init runs twice, yet only one voice failure is reported, so the second Init adds no
            // second delegate call; ConverVoice gives an empty result here.
            object[] converted = LuaChunk.Run(@"voice_got = {}
                SpeechUtil.callLuaDelegate = function(act, msg) voice_got[#voice_got + 1] = act .. '|' .. msg end
                SpeechUtil.Init()
                SpeechUtil.Init()
                SpeechUtil.StartSpeech('k1', 'voice.amr')
                return #SpeechUtil.ConverVoice('voice.amr')");
            EngineLoop.Step();
            Assert.Equal(0.0, converted[0]);
            // The pattern keeps the text before '|', the action name.
            Assert.Equal(new object[] { 1.0, "ACT_VOICE_FAILED" }, LuaChunk.Run("return #voice_got, voice_got[1]:match('^[^|]*')"));
        }

        [Fact]
        public void DeviceInfoAndPlatformReachLua()
        {
            EngineLoop.Reset();
            PhoneToolsWrap.Register(Mgr.lua.L);
            PlatformUtilWrap.Register(Mgr.lua.L);
            object[] r = LuaChunk.Run(@"local info
                PhoneTools.GetDeviceInfo(function(...) info = {...} end)
                return info[1], info[2], info[3], info[4], PlatformUtil.platform");
            // The callback gets id, model, system and memory size in that order; numbers and the
            // platform enum arrive in Lua as doubles.
            Assert.Equal(new object[] { SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, SystemInfo.operatingSystem, (double)SystemInfo.systemMemorySize, (double)RuntimePlatform.Android }, r);
        }

        [Fact]
        public void ColourConversionAndMatrix()
        {
            EngineLoop.Reset();
            HsvcUtilWrap.Register(Mgr.lua.L);
            Material mat = new Material("dye");
            object[] r = LuaChunk.Run(@"local v = HsvcUtil.RGB2HSV(1, 0, 0)
                HsvcUtil.SetMatrix(..., 2, 0, 0, 1, 1)
                return v.x, v.y, v.z", mat);
            // Pure red has hue 0 degrees with saturation and value 1; hue runs in degrees, the
            // other two from 0 to 1.
            Assert.Equal(new object[] { 0.0, 1.0, 1.0 }, r);
            // Saturation 0 turns every colour channel into one weighted sum, so each of the first
            // three rows holds the luminance weights 0.213, 0.715 and 0.072; the index 2 picks the
            // _HsvcMatrix2 property.
            Matrix4x4 grey = mat.GetMatrix("_HsvcMatrix2");
            for (int row = 0; row < 3; row++)
            {
                Assert.Equal(0.213f, grey[row, 0], 3);
                Assert.Equal(0.715f, grey[row, 1], 3);
                Assert.Equal(0.072f, grey[row, 2], 3);
            }

            Assert.Equal(new Vector3(240, 1, 1), HsvcUtil.RGB2HSV(0, 0, 1));
            // For (0.8, 0.4, 0.8) the max is 0.8 and the min 0.4, so value is 0.8, saturation 0.4
            // / 0.8 = 0.5 and hue 300; a grey has saturation and hue 0.
            Assert.Equal(new Vector3(300, 0.5f, 0.8f), HsvcUtil.RGB2HSV(0.8f, 0.4f, 0.8f));
            Assert.Equal(new Vector3(0, 0, 0.5f), HsvcUtil.RGB2HSV(0.5f, 0.5f, 0.5f));
            // No change is the identity; value halves and contrast 0 leaves mid grey.
            HsvcUtil.SetMatrix(mat, 0, 0, 1, 1, 1);
            HsvcUtil.SetMatrix(mat, 1, 90, 1, 0.5f, 0);
            Matrix4x4 same = mat.GetMatrix("_HsvcMatrix0");
            Matrix4x4 flat = mat.GetMatrix("_HsvcMatrix1");
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    Assert.Equal(row == col ? 1f : 0f, same[row, col], 5);
                    // With contrast 0 each colour row keeps only the 0.5 offset in the last
                    // column, so every input becomes mid grey whatever the hue.
                    Assert.Equal(row == 3 && col == 3 ? 1f : col == 3 ? 0.5f : 0f, flat[row, col], 5);
                }
            }
        }

        [Fact]
        public void MaterialsOfARendererReachLua()
        {
            EngineLoop.Reset();
            MaterialExWrap.Register(Mgr.lua.L);
            Renderer renderer = new GameObject("body").AddComponent<Renderer>();
            renderer.sharedMaterials = new[] { new Material("skin"), new Material("cloth") };
            ObjectWrap.Register(Mgr.lua.L);
            MaterialWrap.Register(Mgr.lua.L);
            // Lua indexes the returned array from 0, so mats[1] is the second material; Length and
            // # both give 2, and the names carry the " (Instance)" suffix of a renderer's own
            // copies.
            object[] got = LuaChunk.Run("local mats = MaterialEx.GetMaterials(...) return mats, mats[1].name, mats.Length, #mats", renderer);
            Assert.Equal(renderer.materials, got[0]);
            Assert.Equal(new object[] { "cloth (Instance)", 2.0, 2.0 }, got[1..]);
        }

        [Fact]
        public void FileHelpersCreateReadWriteAndDelete()
        {
            EngineLoop.Reset();
            DirectoryUtilWrap.Register(Mgr.lua.L);
            FileUtilWrap.Register(Mgr.lua.L);
            string dir = Path.Combine(Path.GetTempPath(), "platform-tests-" + Guid.NewGuid().ToString("N"));
            // The chunk makes nested folders in one call, writes bytes from a Lua table, reads
            // text back as lines and deletes a folder that still holds a file and a subfolder.
            object[] r = LuaChunk.Run(@"local dir = ...
                DirectoryUtil.CreateDirectory(dir .. '/a/b')
                FileUtil.WriteAllText(dir .. '/a/b/t.txt', 'one\ntwo')
                FileUtil.WriteAllBytes(dir .. '/a/d.bin', {1, 2, 255})
                local lines = FileUtil.ReadAllLines(dir .. '/a/b/t.txt')
                local r = {DirectoryUtil.Exists(dir .. '/a/b'), FileUtil.Exists(dir .. '/a/b/t.txt'), FileUtil.ReadAllText(dir .. '/a/b/t.txt'), lines[1], lines[2]}
                r[6] = FileUtil.Exists(dir .. '/a/d.bin')
                DirectoryUtil.Delete(dir .. '/a')
                r[7] = DirectoryUtil.Exists(dir .. '/a')
                return table.unpack(r)", dir);
            Assert.Equal(new object[] { true, true, "one\ntwo", "one", "two", true, false }, r);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LoggingHelpersAndEditorData()
        {
            EngineLoop.Reset();
            DateTimeUtilWrap.Register(Mgr.lua.L);
            OutputDebuggerWrap.Register(Mgr.lua.L);
            PrintLogWrap.Register(Mgr.lua.L);

            // now_millisecond counts local time from 1970.
            DateTimeOffset now = DateTimeOffset.Now;
            double ms = (double)LuaChunk.Run("return DateTimeUtil.now_millisecond()")[0];
            // The expected value adds the UTC offset to Unix milliseconds, so at UTC+2 it runs
            // 7,200,000 ahead of plain Unix time; the 5-second window allows for the call.
            Assert.InRange(ms - (now.ToUnixTimeMilliseconds() + now.Offset.TotalMilliseconds), 0, 5000);

            // OutputDebugger keeps lines only while open and writes them on Update.
            string file = Path.Combine(Application.persistentDataPath, "outputLog.txt");
            // Clearing the file first keeps lines from an earlier run out of the count.
            File.Delete(file);
            LuaChunk.Run(@"OutputDebugger.Log('closed')
                OutputDebugger.SetOpen(true)
                OutputDebugger.Log('kept')
                OutputDebugger.Log('kept too')
                OutputDebugger.Update()
                OutputDebugger.SetOpen(false)
                OutputDebugger.Log('late')
                OutputDebugger.Update()");
            // Lines logged while closed are dropped and the Update after closing adds nothing, so
            // only the two lines logged while open are written.
            Assert.Equal(new[] { "kept", "kept too" }, File.ReadAllLines(file));

            // PrintLog draws what it collected; FxEditorData copies its fields at Start.
            GameObject go = new GameObject("tools");
            PrintLog.appendText("from C#");
            go.AddComponent<PrintLog>().showText("shown");
            LuaChunk.Run("PrintLog.appendText('from Lua')");
            FxEditorData fx = go.AddComponent<FxEditorData>();
            fx.怪物模型 = "monster";
            fx.满怒 = true;
            EngineLoop.Step();
            // Text added before the component existed is kept, and all three show in order;
            // EndsWith allows for earlier collected text.
            Assert.EndsWith("from C#\nshown\nfrom Lua\n", GUI.LastTextArea);
            Assert.True(FxEditorData.IsOpenFxEditor);
            Assert.Equal("monster", FxEditorData.MonsterModel);
            // The statics take the values the fields held when Start ran on the first Step.
            Assert.True(FxEditorData.IsFullAnger);
        }

        [Fact]
        public void LuaModuleDrivesTheComponent()
        {
            EngineLoop.Reset();
            LuaMonoBehaviourWrap.Register(Mgr.lua.L);
            LuaChunk.Run(@"package.preload['Test.Panel'] = function()
                    return { create = function()
                        local inst = {}
                        function inst.Start(self) self.started = true end
                        function inst.OnDestroy(self) panel_destroyed = self end
                        return inst
                    end }
                end
                package.preload['Test.Nothing'] = function() end");
            GameObject go = new GameObject("panel");
            go.SetActive(false);
            // The object stays inactive while the component is added, so luaPath is set before
            // activation, when the module is loaded and the instance gets gameObject and
            // transform.
            UIMonoBehaviour panel = go.AddComponent<UIMonoBehaviour>();
            panel.luaPath = "Test.Panel";
            go.SetActive(true);
            LuaTable inst = panel.GetLuaTable();
            Assert.Same(go, inst["gameObject"]);
            Assert.Same(go.transform, inst["transform"]);

            // Start runs on the next frame and sets started on the instance table.
            EngineLoop.Step();
            Assert.Equal(new object[] { true, "Test.Panel" }, LuaChunk.Run("local c = ... return c:GetLuaTable().started, c.luaPath", panel));
            UnityEngine.Object.Destroy(go);
            // Destroy takes effect on the next frame, when OnDestroy receives the same instance
            // table.
            EngineLoop.Step();
            Assert.Same(go, ((LuaTable)LuaChunk.Run("return panel_destroyed")[0])["gameObject"]);

            GameObject empty = new GameObject("empty");
            empty.SetActive(false);
            empty.AddComponent<UIMonoBehaviour>().luaPath = "Test.Nothing";
            empty.SetActive(true);
            // A module that returns nothing is logged rather than raising.
            Assert.True(Logged("Test.Nothing return null"));
        }
    }
}
