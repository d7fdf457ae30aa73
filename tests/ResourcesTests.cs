/*
 * Drives ResourceManager, WWWLoader, LevelLoader and the login manager against bundles written
 * into a temporary folder and a local HTTP listener, stepping frames with EngineLoop.Step until
 * callbacks fire. Each test starts from cleared static state (loaded bundles, variants, bundle
 * folder and manager root), so no test sees another's bundles. Loads start either from Lua chunks,
 * which reach the C# objects through the registered wrappers, or directly through LoadAssetTextAs
 * with a C# callback. Bundle presence is read through GetLoadedAssetBundle, and several tests
 * count single frames to pin down the order in which queued downloads start.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    // Asset bundles, downloads, levels and the login request, with the loaders on the root object
    // as ManagerFactory.Setup adds them; the jobs are called from Lua through their wrappers.
    public class ResourcesTests : IDisposable
    {
        /// <summary>
        /// Every test instance gets its own folder under the temp path, named by a new GUID, so
        /// bundle files never collide between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "res-tests-" + Guid.NewGuid().ToString("N"));
        private readonly ResourceManager rm;

        public ResourcesTests()
        {
            // The resets come first because loaded bundles, variants and the manager root are
            // static, and the folder setting and Setup must see the cleaned state.
            EngineLoop.Reset();
            ResourceManager.UnloadAllLoadedAB();
            ResourceManager.Variants = new string[0];
            AppConst.AssetBundleDir = dir;
            Directory.CreateDirectory(dir);
            ManagerFactory.Instance.Clear();
            ManagerFactory.Instance.RootGameObject = new GameObject("root");
            // Setup adds the loaders to the new root object, and rm is read only after that, from
            // the static instance.
            ManagerFactory.Instance.Setup();
            rm = ResourceManager.instance;
            IntPtr L = LuaManager.Lua.lua.L;
            // Registering the wrappers on the shared Lua state lets the chunks below call
            // ResourceManager.instance, WWWLoader, LevelLoader and the login manager.
            ResourceManagerWrap.Register(L);
            WWWLoaderWrap.Register(L);
            LevelLoaderWrap.Register(L);
            LoginUtilWrap.Register(L);
        }

        public void Dispose()
        {
            // The recursive delete removes the manifest, the bundles and any saved downloads
            // together.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LoadAssetGoLoadsTheBundleAndItsDependencyThenCallsBackOnce()
        {
            // The manifest lists common as the dependency of hero, so loading Hero must bring
            // common in as well.
            BundleMaker.Manifest(dir, "hero.assetbundle: common.assetbundle", "common.assetbundle:");
            BundleMaker.Write(dir, "hero.assetbundle", "assets/hero.prefab", "body\n  sword\n");
            BundleMaker.Write(dir, "common.assetbundle", "assets/common.txt", "shared");
            LuaTable t = (LuaTable)LuaChunk.Run(@"local t = {n = 0}
                ResourceManager.instance:LoadAssetGo('Hero', function(go) t.n = t.n + 1; t.go = go end, nil)
                return t")[0];
            // Three more frames run after the first callback, so a second callback would show up
            // as n = 2.
            StepUntil(() => t["go"] != null);
            Steps(3);

            GameObject hero = (GameObject)t["go"];
            Assert.Equal(1.0, t["n"]);
            Assert.Equal("sword", hero.transform.Find("body/sword").name);
            Assert.True(Loaded("common.assetbundle"));
            // Loaded: the next call answers at once, and GetLoadedAssetGO does without loading.
            LuaTable again = (LuaTable)LuaChunk.Run(@"local t = {}
                ResourceManager.instance:LoadAssetGo('Hero', function(go) t.go = go end, nil)
                return t")[0];
            // With the bundle already loaded, the callback runs during the Lua call itself, so
            // again.go is set without any step.
            Assert.Same(hero, again["go"]);
            Assert.Same(hero, rm.GetLoadedAssetGO("Hero"));
        }

        [Fact]
        public void APngInstanceIsOneCopyKeptApartFromTheAsset()
        {
            BundleMaker.Manifest(dir, "kit.assetbundle:");
            BundleMaker.Write(dir, "kit.assetbundle", "icon.png", "");
            LuaTable t = (LuaTable)LuaChunk.Run(@"local t = {}
                ResourceManager.instance:LoadAssetPng('icon', function(a) t.png = a end, 'kit')
                return t")[0];
            StepUntil(() => t["png"] != null);

            // The instance is a copy distinct from the asset the callback got, and a repeated call
            // returns the same cached copy.
            Texture2D copy = rm.GetLoadedAssetPngInstance("icon", "kit");
            Assert.NotSame(t["png"], copy);
            Assert.Same(copy, rm.GetLoadedAssetPngInstance("icon", "kit"));
            // A destroyed copy is made again.
            UnityEngine.Object.DestroyImmediate(copy);
            // The destroyed copy compares as null, so GetLoadedAssetPngInstance makes a new one
            // instead of handing back the dead reference.
            Texture2D again = rm.GetLoadedAssetPngInstance("icon", "kit");
            Assert.True(again != null && !ReferenceEquals(copy, again));
        }

        [Fact]
        public void LoadAndSaveWritesTheFileMakingItsFolderAndLoadAsyncGivesTheWWW()
        {
            string src = Path.Combine(dir, "remote.txt");
            File.WriteAllText(src, "abc");
            // The save path lies two folders deep in folders that do not exist yet, so LoadAndSave
            // has to create them.
            string save = dir + "/saved/sub/local.txt";
            // The chunk receives src and save as its varargs through the extra arguments of
            // LuaChunk.Run.
            LuaTable t = (LuaTable)LuaChunk.Run(@"local src, save = ...
                local t = {}
                WWWLoader.LoadAndSave(src, save, function(www) t.saved = www end)
                WWWLoader.LoadAsync(src, function(www) t.loaded = www end)
                return t", src, save)[0];
            // Both downloads start in the same chunk and are waited for together.
            StepUntil(() => t["saved"] != null && t["loaded"] != null);

            Assert.Equal("abc", File.ReadAllText(save));
            Assert.Null(((WWW)t["saved"]).error);
            Assert.Equal("abc", ((WWW)t["loaded"]).text);
        }

        [Fact]
        public void AFailedDownloadWritesNothingAndStillCallsBack()
        {
            string save = dir + "/saved/local.txt";
            // missing.txt is never created, so this download fails.
            LuaTable t = (LuaTable)LuaChunk.Run(@"local src, save = ...
                local t = {}
                WWWLoader.LoadAndSave(src, save, function(www) t.www = www end)
                return t", dir + "/missing.txt", save)[0];
            StepUntil(() => t["www"] != null);

            Assert.NotNull(((WWW)t["www"]).error);
            // For a failed download not even the folder of the save path is created.
            Assert.False(Directory.Exists(dir + "/saved"));
        }

        [Fact]
        public void LoadAssetSceneThenLoadLevelAsyncCallBackAndUnloadSceneUnloads()
        {
            BundleMaker.Manifest(dir, "town.assetbundle:");
            BundleMaker.Write(dir, "town.assetbundle", "assets/town.unity", "");
            // The scene callback receives the bundle's name and passes it straight to
            // LoadLevelAsync, whose callback also receives that name.
            LuaTable t = (LuaTable)LuaChunk.Run(@"local t = {}
                ResourceManager.instance:LoadAssetScene('Town', function(name)
                    t.bundle = name
                    LevelLoader.LoadLevelAsync(name, function(level) t.level = level end)
                end)
                return t")[0];
            StepUntil(() => t["level"] != null);

            Assert.Equal("Town", t["bundle"]);
            Assert.Equal("Town", t["level"]);
            Assert.True(SceneManager.GetSceneByName("Town").isLoaded);
            // UnloadScene takes effect at once, without a step.
            LuaChunk.Run("LevelLoader.UnloadScene('Town')");
            Assert.False(SceneManager.GetSceneByName("Town").isLoaded);
        }

        [Fact]
        public void RequestPHPDataPostsTheFieldsAndCallsBackWithTheReply()
        {
            // Binding to port 0 gets a free port from the OS; the listener is stopped right away
            // so the HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/login/";
            free.Stop();
            using (HttpListener page = new HttpListener())
            {
                page.Prefixes.Add(url);
                page.Start();
                // The background task answers exactly one request with its method and raw body, so
                // the reply shows how the fields were sent.
                Task.Run(() =>
                {
                    HttpListenerContext c = page.GetContext();
                    byte[] reply = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + new StreamReader(c.Request.InputStream).ReadToEnd());
                    c.Response.OutputStream.Write(reply, 0, reply.Length);
                    c.Response.Close();
                });
                LuaTable t = (LuaTable)LuaChunk.Run(@"local login, url = ...
                    local t = {}
                    login:RequestPHPData(url, {user = 'ann', pass = 'a b&c'}, function(reply) t.reply = reply end)
                    return t", ManagerFactory.Instance.LoginMgr(), url)[0];
                StepUntil(() => t["reply"] != null);

                string got = (string)t["reply"];
                Assert.StartsWith("POST ", got);
                Assert.Contains("user=ann", got);
                // The space and the ampersand in the password arrive percent-encoded as %20 and
                // %26.
                Assert.Contains("pass=a%20b%26c", got);
            }
        }

        [Fact]
        public void ABundleWithVariantsLoadsTheFirstListedVariantThatExists()
        {
            // ui.assetbundle is the base name, and ui.ld and ui.sd are its variants.
            BundleMaker.Manifest(dir, "ui.assetbundle:", "ui.ld:", "ui.sd:");
            BundleMaker.Write(dir, "ui.assetbundle", "label.txt", "plain");
            BundleMaker.Write(dir, "ui.sd", "label.txt", "sd");
            BundleMaker.Write(dir, "ui.ld", "label.txt", "ld");
            // Variants are tried in this order; there is no ui.hd file, so ui.sd is chosen even
            // though ui.ld exists too.
            ResourceManager.Variants = new[] { "hd", "sd", "ld" };
            TextAsset got = null;
            rm.LoadAssetTextAs("label", a => got = a, "ui");
            StepUntil(() => got != null);

            Assert.Equal("sd", got.text);
        }

        [Fact]
        public void ASharedDependencyStaysUntilTheLastBundleUsingItIsUnloaded()
        {
            // Both a and b depend on shared, so shared has two users.
            BundleMaker.Manifest(dir, "a.assetbundle: shared.assetbundle", "b.assetbundle: shared.assetbundle", "shared.assetbundle:");
            BundleMaker.Write(dir, "a.assetbundle", "a.txt", "a");
            BundleMaker.Write(dir, "b.assetbundle", "b.txt", "b");
            BundleMaker.Write(dir, "shared.assetbundle", "shared.txt", "s");
            int calls = 0;
            rm.LoadAssetTextAs("a", x => calls++, null);
            rm.LoadAssetTextAs("b", x => calls++, null);
            StepUntil(() => calls == 2);

            // Unloading a removes one user of shared, which stays loaded until b is unloaded as
            // well.
            ResourceManager.UnloadAssetBundle("a");
            Assert.False(Loaded("a.assetbundle"));
            Assert.True(Loaded("shared.assetbundle"));
            ResourceManager.UnloadAssetBundle("b");
            Assert.False(Loaded("shared.assetbundle"));
        }

        [Fact]
        public void AQueuedBundleThatAStartingBundleNeedsStaysUntilBothAreUnloaded()
        {
            BundleMaker.Manifest(dir, "x.assetbundle: z.assetbundle");
            foreach (string b in new[] { "w", "a1", "a2", "a3", "a4", "a5", "x", "z" })
            {
                BundleMaker.Write(dir, b + ".assetbundle", b + ".txt", b);
            }
            // w is loaded and waited for first, so none of its work is still in flight when the
            // loads below start.
            LoadText("w");
            // a1-a5 take the five downloads; x and z wait, and x asks for z while z still waits.
            foreach (string b in new[] { "a1", "a2", "a3", "a4", "a5", "x", "z" })
            {
                rm.LoadAssetTextAs(b, a => { }, null);
            }
            // z is wanted twice here: by its own call and as the dependency of x.
            StepUntil(() => Loaded("x.assetbundle") && Loaded("z.assetbundle"));

            // Unloading z once still leaves the hold of x, so z stays loaded until x is unloaded
            // too.
            ResourceManager.UnloadAssetBundle("z");
            Assert.True(Loaded("z.assetbundle"));
            ResourceManager.UnloadAssetBundle("x");
            Assert.False(Loaded("z.assetbundle"));
        }

        [Fact]
        public void ABundleCanUnloadOnceEveryAssetNameHasBeenTaken()
        {
            BundleMaker.Manifest(dir, "kit.assetbundle:");
            // After the bundle name, Write takes pairs of asset name and content: a text, a prefab
            // and a png.
            BundleMaker.Write(dir, "kit.assetbundle", "assets/note.txt", "n", "assets/hero.prefab", "", "assets/icon.png", "");
            TextAsset note = null;
            rm.LoadAssetTextAs("note", a => note = a, "kit");
            StepUntil(() => note != null);

            // So far only note has been taken, so the bundle cannot unload.
            Assert.False(rm.checkResoureCanUnload("kit"));
            GameObject hero = rm.GetLoadedAssetGO("hero", "kit");
            rm.GetLoadedAssetPng("icon", "kit");
            Assert.False(rm.checkResoureCanUnload("kit"));
            // With hero and icon taken and note asked for again, every asset name has now been
            // taken, and the check passes without a step.
            rm.LoadAssetTextAs("note", a => note = a, "kit");
            Assert.True(rm.checkResoureCanUnload("kit"));
            // The bundle's data is gone; what was taken stays.
            Assert.Same(hero, rm.GetLoadedAssetGO("hero", "kit"));
        }

        [Fact]
        public void AtMostFiveDownloadsRunAndQueuedDependenciesStartFirst()
        {
            // x depends on the four bundles d1 to d4.
            BundleMaker.Manifest(dir, "x.assetbundle: d1.assetbundle d2.assetbundle d3.assetbundle d4.assetbundle");
            foreach (string b in new[] { "w", "a1", "a2", "a3", "a4", "x", "d1", "d2", "d3", "d4", "y1", "y2" })
            {
                BundleMaker.Write(dir, b + ".assetbundle", b + ".txt", b);
            }
            LoadText("w");
            // a1-a4 and x take the five downloads; x's dependencies wait first in line, y1 and y2 after.
            foreach (string b in new[] { "a1", "a2", "a3", "a4", "x", "y1", "y2" })
            {
                rm.LoadAssetTextAs(b, a => { }, null);
            }
            // After one frame the first five downloads have finished, while the queued d and y
            // bundles are not loaded yet.
            EngineLoop.Step();
            Assert.True(Loaded("a4.assetbundle"));
            Assert.False(Loaded("d1.assetbundle") || Loaded("y1.assetbundle") || Loaded("y2.assetbundle"));
            // In the second frame d1 to d4 take four freed slots ahead of y1 and y2, and one y
            // takes the fifth, so exactly one of them is loaded; x is reported loaded by then.
            EngineLoop.Step();
            Assert.True(Loaded("d1.assetbundle") && Loaded("d4.assetbundle") && Loaded("x.assetbundle"));
            Assert.True(Loaded("y1.assetbundle") != Loaded("y2.assetbundle"));
            // The remaining y gets a slot in the third frame.
            EngineLoop.Step();
            Assert.True(Loaded("y1.assetbundle") && Loaded("y2.assetbundle"));
        }

        [Fact]
        public void StopAllLoadingCancelsDownloadsAndUnloadAllLoadedABStartsOver()
        {
            BundleMaker.Manifest(dir, "w.assetbundle:");
            foreach (string b in new[] { "w", "extra", "a1", "a2", "a3", "a4", "a5", "a6", "a7" })
            {
                BundleMaker.Write(dir, b + ".assetbundle", b + ".txt", b);
            }
            LoadText("w");
            int calls = 0;
            foreach (string b in new[] { "a1", "a2", "a3", "a4", "a5", "a6", "a7" })
            {
                rm.LoadAssetTextAs(b, a => calls++, null);
            }
            // StopAllLoading runs before any frame, so none of a1 to a7 ever calls back or ends up
            // loaded.
            ResourceManager.StopAllLoading();
            Steps(3);
            Assert.Equal(0, calls);
            Assert.False(Loaded("a1.assetbundle") || Loaded("a7.assetbundle"));
            // w finished earlier and is left alone by StopAllLoading.
            Assert.True(Loaded("w.assetbundle"));

            // After UnloadAllLoadedAB nothing is loaded, and the rewritten manifest gives w a
            // dependency on extra.
            ResourceManager.UnloadAllLoadedAB();
            Assert.False(Loaded("w.assetbundle"));
            // The manifest is read again on the next load.
            BundleMaker.Manifest(dir, "w.assetbundle: extra.assetbundle");
            LoadText("w");
            Assert.True(Loaded("extra.assetbundle"));
        }

        [Fact]
        public void AMissingBundleOrAssetCallsBackWithNullAndIsReported()
        {
            // ghost is listed in the manifest, but no file is written for it.
            BundleMaker.Manifest(dir, "ghost.assetbundle:", "kit.assetbundle:");
            BundleMaker.Write(dir, "kit.assetbundle", "note.txt", "n");
            int calls = 0;
            TextAsset ghost = null, missing = null;
            rm.LoadAssetTextAs("ghost", a => { calls++; ghost = a; }, null);
            // kit exists but holds no asset named nothere.
            rm.LoadAssetTextAs("nothere", a => { calls++; missing = a; }, "kit");
            StepUntil(() => calls == 2);

            Assert.Null(ghost);
            Assert.Null(missing);
            string error;
            // For the failed bundle GetLoadedAssetBundle returns null and names the bundle in its
            // error text.
            Assert.Null(ResourceManager.GetLoadedAssetBundle("ghost.assetbundle", out error));
            Assert.Contains("ghost.assetbundle", error);
            Assert.Contains(Debug.Messages, m => m.type == LogType.Error && m.text.Contains("can't find assetName:nothere"));
            // Asked for twice, the missing asset is null each time.
            Assert.Null(rm.GetLoadedAssetPng("nothere", "kit"));
            Assert.Null(rm.GetLoadedAssetPng("nothere", "kit"));
        }

        // Loads the text asset of the same name as its bundle and waits for it.
        private void LoadText(string name)
        {
            TextAsset got = null;
            rm.LoadAssetTextAs(name, a => got = a, null);
            StepUntil(() => got != null);
        }

        /// <summary>
        /// A bundle counts as loaded when GetLoadedAssetBundle returns it; the error text is
        /// ignored here.
        /// </summary>
        private static bool Loaded(string bundle)
        {
            string error;
            return ResourceManager.GetLoadedAssetBundle(bundle, out error) != null;
        }

        private static void Steps(int n)
        {
            for (int i = 0; i < n; i++)
            {
                EngineLoop.Step();
            }
        }

        // Frames until done, for at most about five seconds (HTTP replies come in the background).
        private static void StepUntil(Func<bool> done)
        {
            // Each round runs one frame and then sleeps 10 ms, which gives background work such as
            // the HTTP listener thread time to finish; the final assert fails the test if the
            // limit came first.
            for (int i = 0; i < 500 && !done(); i++)
            {
                EngineLoop.Step();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }
}
