/*
 * Exercises the scene components by creating GameObjects, adding components and stepping frames
 * with EngineLoop.Step, then reading transforms, materials, renderer and canvas settings, and the
 * text the GUI draws. Each step counts as 1/60 s, so speeds, delays and frame rates are checked
 * against divisions by 60. Components whose fields must be set before they wake are added to
 * inactive objects through Inactive, set up and then activated. Private members of DressPlayer are
 * reached through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    // The scene components on the engine stand-in: the character test panel with DressPlayer and
    // RandomRun, the effects, cameras and on-screen tools. The placeholder models and skins come
    // from the game's Resources folder.
    public class SceneTests
    {
        public SceneTests()
        {
            // xUnit builds a new instance for every test, so this reset runs before each one.
            EngineLoop.Reset();
        }

        [Fact]
        public void AddPlayerSpawnsADressedRunningCharacterAndTheButtonsToggleItsAnimator()
        {
            GameObject camera = new GameObject("Camera");
            camera.transform.position = new Vector3(0, 10, -10);
            GameObject template = new GameObject("character");
            template.AddComponent<RandomRun>();
            SceneTestGui gui = Inactive<SceneTestGui>("gui");
            gui.characterGo = template;
            gui.gameObject.SetActive(true);
            EngineLoop.Step();
            // The first text area holds the character count line, which reads 0 before any player
            // is added.
            Assert.Equal("当前角色数量：0", GUI.TextAreas[0]);

            GUI.Click("add player");
            EngineLoop.Step();

            // The spawned copy is found by its clone suffix; the template itself stays inactive.
            GameObject character = GameObject.Find("character(Clone)");
            Assert.True(character.activeSelf);
            Assert.False(template.activeSelf);
            Vector3 pos = character.transform.position;
            // The spawn height is fixed at 0.5, while x and z fall anywhere in [-10, 10].
            Assert.Equal(0.5f, pos.y);
            Assert.InRange(pos.x, -10f, 10f);
            Assert.InRange(pos.z, -10f, 10f);

            Animator ani = character.GetComponentInChildren<Animator>();
            Transform model = ani.transform;
            SkinnedMeshRenderer[] smrs = model.GetComponentsInChildren<SkinnedMeshRenderer>();
            SkinnedMeshRenderer suit = Assert.Single(smrs);
            // The suit name is the text before the first underscore of the first material's name;
            // a suit name containing "ine" selects the female model and any other the male one.
            string suitName = suit.sharedMaterials[0].name.Split('_')[0];
            Assert.Equal(suitName.Contains("ine") ? "female(Clone)" : "male(Clone)", model.name);
            Assert.Equal(character.transform, model.parent);
            // Neither the loaded model nor the part objects are left behind as loose objects in
            // the scene.
            Assert.Null(GameObject.Find(model.name.Replace("(Clone)", "")));
            Assert.Null(GameObject.Find(suitName + "_toufa"));
            // One skinned renderer holds all four parts as four submeshes, with one material
            // instance per part in the order toufa, shenti, lian, toushi.
            Assert.Equal(new[] { "toufa", "shenti", "lian", "toushi" }.Select(p => suitName + "_" + p + " (Instance)"), suit.sharedMaterials.Select(m => m.name));
            Assert.Equal(4, suit.sharedMesh.subMeshCount);
            Assert.Equal(13, suit.bones.Length);
            // Every bone of the combined mesh is a transform inside the model's own hierarchy.
            Assert.Subset(new HashSet<Transform>(model.GetComponentsInChildren<Transform>()), new HashSet<Transform>(suit.bones));
            Assert.True(ani.GetBool("Run"));
            Assert.Equal(AnimatorCullingMode.CullUpdateTransforms, ani.cullingMode);

            EngineLoop.Step();
            Assert.Equal("当前角色数量：1", GUI.TextAreas[0]);
            // One frame later the count reads 1, and RandomRun has moved the character.
            Assert.NotEqual(pos, character.transform.position);

            // Play Or Stop disables the animator; Add Or Remove first removes it, then adds a new
            // one whose Run flag is set again and whose controller again follows the suit name.
            GUI.Click("Play Or Stop");
            EngineLoop.Step();
            Assert.False(ani.enabled);

            GUI.Click("Add Or Remove");
            EngineLoop.Step();
            Assert.Null(character.GetComponentInChildren<Animator>());
            GUI.Click("Add Or Remove");
            EngineLoop.Step();
            Animator again = model.GetComponent<Animator>();
            Assert.True(again.GetBool("Run"));
            Assert.Equal(suitName.Contains("ine") ? "town_girl(Clone)" : "town_boy_controller(Clone)", again.runtimeAnimatorController.name);
        }

        [Fact]
        public void DressPlayerLoadingAPartAgainReplacesItsSkin()
        {
            GameObject character = new GameObject("character");
            DressPlayer player = character.AddComponent<DressPlayer>();
            string sex = character.transform.GetChild(0).name.Replace("(Clone)", "");
            // cur_suit is private and is read and set through reflection; swapping 001 and 002 in
            // it selects the other suit.
            FieldInfo suitField = typeof(DressPlayer).GetField("cur_suit", BindingFlags.Instance | BindingFlags.NonPublic);
            string first = (string)suitField.GetValue(player);
            string suit = first.EndsWith("1") ? first.Replace("001", "002") : first.Replace("002", "001");
            suitField.SetValue(player, suit);

            // Adding the toufa part of the other suit and dressing again replaces only that part:
            // there are still four submeshes, the first material from the new suit and the rest
            // from the first.
            Invoke(player, "AddSkin", sex, "toufa");
            Invoke(player, "Dress");
            EngineLoop.Step();

            SkinnedMeshRenderer smr = Assert.Single(character.GetComponentsInChildren<SkinnedMeshRenderer>());
            Assert.Equal(4, smr.sharedMesh.subMeshCount);
            Assert.Equal(new[] { suit + "_toufa", first + "_shenti", first + "_lian", first + "_toushi" }.Select(n => n + " (Instance)"), smr.sharedMaterials.Select(m => m.name));
        }

        [Fact]
        public void RandomRunMovesTowardItsTargetAndPicksANewOneOnArrival()
        {
            RandomRun run = new GameObject("runner").AddComponent<RandomRun>();
            run.transform.position = new Vector3(50, 0, 50);
            run.Run();
            Vector3 target = run.mEndPos;
            float before = Vector3.Distance(target, run.transform.position);
            EngineLoop.Step();
            // One frame moves the runner mSpeed/60 closer to its target, checked to three
            // decimals.
            Assert.Equal(before - run.mSpeed / 60f, Vector3.Distance(target, run.transform.position), 3);

            // Placed 0.5 from its target, the runner counts as arrived: it picks a new target and
            // stays where it is for that frame.
            run.mEndPos = new Vector3(0.5f, 0, 0.5f);
            run.transform.position = new Vector3(0.5f, 0, 1f);
            EngineLoop.Step();
            Assert.NotEqual(new Vector3(0.5f, 0, 0.5f), run.mEndPos);
            Assert.Equal(new Vector3(0.5f, 0, 1f), run.transform.position);
        }

        [Fact]
        public void CameraFollowLooksAtItsCharacterAndAutoRotationTurnsAroundY()
        {
            CameraFollow follow = Inactive<CameraFollow>("camera");
            follow.character = new GameObject("hero");
            follow.character.transform.position = new Vector3(10, 0, 0);
            follow.gameObject.SetActive(true);
            AutoRotation spin = new GameObject("spin").AddComponent<AutoRotation>();
            EngineLoop.Step();

            // With the hero on the +x axis, the camera's forward points along +x after one frame.
            AssertNear(Vector3.right, follow.transform.rotation * Vector3.forward);
            // AutoRotation turns by -100 degrees a second about Y, so one frame gives -100/60
            // degrees.
            AssertNear(Quaternion.Euler(0, -100f / 60f, 0) * Vector3.forward, spin.transform.rotation * Vector3.forward);
        }

        /// <summary>
        /// After the eight frames, ONCE holds the last one (column 3 of the bottom row, offset
        /// 0.75, 0), while LOOP wraps back to frame 0 (0, 0.5).
        /// </summary>
        [Theory]
        [InlineData(IzUVAnimation.PLAY_MODE.ONCE, 0.75f, 0f)]
        [InlineData(IzUVAnimation.PLAY_MODE.LOOP, 0f, 0.5f)]
        public void IzUVAnimationStepsThroughTheGridFramesRowsFromTheTop(IzUVAnimation.PLAY_MODE mode, float endX, float endY)
        {
            IzUVAnimation uv = Inactive<IzUVAnimation>("fx", new Material("fx"));
            uv._XUnitNum = 4;
            uv._YUnitNum = 2;
            uv._PlayMode = mode;
            uv.gameObject.SetActive(true);
            Material mat = uv.GetComponent<Renderer>().material;
            // A 4 by 2 grid makes each frame a quarter of the width and half of the height.
            Assert.Equal(new Vector2(0.25f, 0.5f), mat.GetTextureScale("_MainTex"));

            Steps(22);      // 0.35s at 10 fps: frame 3, column 3 of the top row
            Assert.Equal(new Vector2(0.75f, 0.5f), mat.GetTextureOffset("_MainTex"));
            Steps(6);       // 0.45s: frame 4, first column of the bottom row
            // Frame 4 of a 4-wide grid is column 0 of the second row, and rows run from the top,
            // so the offset drops from y 0.5 to 0.
            Assert.Equal(new Vector2(0f, 0f), mat.GetTextureOffset("_MainTex"));
            Steps(24);      // 0.85s: past the 8 frames
            Assert.Equal(new Vector2(endX, endY), mat.GetTextureOffset("_MainTex"));
        }

        [Fact]
        public void IzUVAnimationDelayHidesTheRendererAndAPlainTextureScrollsOnce()
        {
            IzUVAnimation uv = Inactive<IzUVAnimation>("fx", new Material("fx"));
            // 30 frames make 0.5 s, still inside the delay; the 31st passes 0.51 s and shows the
            // renderer.
            uv._Delay = 0.51f;
            uv._OffsetPerSecond = 2f;
            uv.gameObject.SetActive(true);
            Renderer r = uv.GetComponent<Renderer>();
            Material mat = r.material;
            Assert.False(r.enabled);
            // Without a grid the texture starts at offset -1 and moves by _OffsetPerSecond, 2/60
            // in the first visible frame.
            Assert.Equal(new Vector2(-1, 0), mat.GetTextureOffset("_MainTex"));

            Steps(30);
            Assert.False(r.enabled);
            Steps(1);
            Assert.True(r.enabled);
            Assert.Equal(-1f + 2f / 60f, mat.GetTextureOffset("_MainTex").x, 4);
            // 60 more frames would carry the offset past 1, but it stops at (1, 0) instead of
            // wrapping.
            Steps(60);
            Assert.Equal(new Vector2(1, 0), mat.GetTextureOffset("_MainTex"));
        }

        [Fact]
        public void MatRenderQueueSetsTheQueueAndTagOfSkinnedMaterialsOnly()
        {
            GameObject root = new GameObject("model");
            Material skin = new Material("skin");
            Material plain = new Material("plain");
            Child<SkinnedMeshRenderer>(root, "body").sharedMaterials = new[] { skin };
            Child<MeshRenderer>(root, "sword").sharedMaterials = new[] { plain };
            // Queue 3100 reaches only the skinned body's material; the sword's keeps the default
            // 2000, and the tag text is logged.
            root.AddComponent<MatRenderQueue>().render_queue = 3100;
            EngineLoop.Step();

            Assert.Equal(3100, skin.renderQueue);
            Assert.Equal("Transparent+3100", skin.GetTag("Queue", true));
            Assert.Equal(2000, plain.renderQueue);
            Assert.Contains(Debug.Messages, m => m.text == "------Transparent+3100");
        }

        [Fact]
        public void UGUIDepthSetsTheCanvasOrderOrEveryRenderersOrder()
        {
            UGUIDepth ui = Inactive<UGUIDepth>("panel");
            // With isUI the order goes to a Canvas with overrideSorting; without it every renderer
            // on the object and its children gets the order, and no Canvas is added.
            ui.isUI = true;
            ui.order = 5;
            ui.gameObject.SetActive(true);
            UGUIDepth fx = Inactive<UGUIDepth>("fx");
            fx.order = 7;
            Renderer a = fx.gameObject.AddComponent<MeshRenderer>();
            Renderer b = Child<SkinnedMeshRenderer>(fx.gameObject, "trail");
            fx.gameObject.SetActive(true);
            EngineLoop.Step();

            Canvas canvas = ui.GetComponent<Canvas>();
            Assert.True(canvas.overrideSorting);
            Assert.Equal(5, canvas.sortingOrder);
            Assert.Equal(new[] { 7, 7 }, new[] { a.sortingOrder, b.sortingOrder });
            Assert.Null(fx.GetComponent<Canvas>());
        }

        [Fact]
        public void ProcessModelColliderFadesWhileSomethingIsInsideTheTrigger()
        {
            GameObject house = new GameObject("house");
            Material wall = new Material("wall");
            Material roof = new Material("roof");
            wall.SetFloat("_Alpha", 1f);
            roof.SetFloat("_Alpha", 1f);
            Renderer wallRenderer = Child<MeshRenderer>(house, "wall");
            Renderer roofRenderer = Child<SkinnedMeshRenderer>(house, "roof");
            wallRenderer.sharedMaterials = new[] { wall };
            roofRenderer.sharedMaterials = new[] { roof };
            // The house's collider is the trigger: entering sets _Alpha of each renderer's own
            // material to 0.3, and leaving restores it to 1.
            Collider trigger = house.AddComponent<Collider>();
            house.AddComponent<ProcessModelCollider>();
            Collider player = new GameObject("player").AddComponent<Collider>();
            EngineLoop.Step();

            // The renderers' own copies fade; the shared materials stay as they are.
            trigger.SendTriggerEnter(player);
            Assert.Equal(new[] { 0.3f, 0.3f }, new[] { wallRenderer.material.GetFloat("_Alpha"), roofRenderer.material.GetFloat("_Alpha") });
            Assert.Equal(new[] { 1f, 1f }, new[] { wall.GetFloat("_Alpha"), roof.GetFloat("_Alpha") });
            trigger.SendTriggerExit(player);
            Assert.Equal(new[] { 1f, 1f }, new[] { wallRenderer.material.GetFloat("_Alpha"), roofRenderer.material.GetFloat("_Alpha") });
        }

        [Fact]
        public void FpsShowsTheFramesOfEachOneSecondWindow()
        {
            new GameObject("fps").AddComponent<Fps>();
            // After 30 frames (half a second) no rate is shown yet; after 61 the first one-second
            // window has closed with 60 frames, shown as 60.00FPS.
            Steps(30);
            Assert.Equal(new[] { "", "0" }, GUI.TextAreas);
            Steps(31);
            Assert.Equal(new[] { "60.00FPS ", "0" }, GUI.TextAreas);
        }

        [Fact]
        public void ReporterGUIDrawsTheLogMessagesThroughTheReporter()
        {
            GameObject go = new GameObject("reporter");
            go.AddComponent<Reporter>();
            go.AddComponent<ReporterGUI>();
            // ReporterGUI draws each message as its log type and text, in the order they were
            // logged.
            Debug.Log("hello");
            Debug.LogError("broken");
            EngineLoop.Step();

            Assert.Equal(new[] { "Log: hello", "Error: broken" }, GUI.TextAreas);
        }

        [Fact]
        public void RtCameraShowsTheCameraTextureOnItsRawImageWhenLuaAsks()
        {
            GameObject go = new GameObject("RtCamera");
            Camera cam = go.AddComponent<Camera>();
            cam.targetTexture = new RenderTexture(256, 256, 16);
            RtCamera rt = go.AddComponent<RtCamera>();
            rt.rawImage = new GameObject("RawImage_front").AddComponent<RawImage>();
            // Registering the wrapper on the shared Lua state lets the chunk call UpdateRTCamera
            // on the RtCamera passed in as its vararg.
            RtCameraWrap.Register(LuaManager.Lua.lua.L);

            LuaChunk.Run("local rt = ...; rt:UpdateRTCamera()", rt);

            // The raw image now shows the same RenderTexture object that the camera renders into.
            Assert.Same(cam.targetTexture, rt.rawImage.texture);
        }

        // A component added to an inactive object (so Awake waits for its fields), with a renderer
        // of the given material when one is given.
        private static T Inactive<T>(string name, Material material = null) where T : Component
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            if (material != null)
            {
                // The renderer is added before T, so it is already there when T is activated.
                go.AddComponent<Renderer>().sharedMaterials = new[] { material };
            }
            return go.AddComponent<T>();
        }

        private static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            // With worldPositionStays false, the new child keeps its default local position under
            // the parent.
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // The lookup covers non-public instance methods only, which is how AddSkin and Dress
            // are reached.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static void Steps(int n)
        {
            for (int i = 0; i < n; i++)
            {
                EngineLoop.Step();
            }
        }

        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // Two vectors match when their difference is shorter than 1e-4, and the failure
            // message shows both.
            Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual);
        }
    }
}
