// Stand-in only (no such class in the engine): the frame loop that the host drives in place of
// the engine's player loop.
//   Step()        one frame: (first frame: OnApplicationPause(false)) Start, FixedUpdate,
//                 WaitForFixedUpdate coroutines, Update, coroutines waiting on null / nested
//                 routines / Coroutine / WWW, LateUpdate, OnGUI, WaitForEndOfFrame coroutines,
//                 then the Destroy calls of the frame.
//   Run(frames)   Step() `frames` times (< 0: until Stop()), paced at Application.targetFrameRate.
//   SetPause(p)   OnApplicationPause(p) to every live behaviour, as the host pausing the app.
//   Reset()       destroys every object at once and forgets the loop state, for tests.
// Messages are found by reflection on the component's class chain, public or not; an exception
// in a message or coroutine is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private const int PHASE_FIXED = 1;
        private const int PHASE_UPDATE = 2;
        private const int PHASE_END = 3;

        private static List<GameObject> s_objects = new List<GameObject>();
        private static List<Coroutine> s_coroutines = new List<Coroutine>();
        private static List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static bool s_firstFrameDone;
        private static volatile bool s_stop;
        private static int s_phase;

        public static void Step()
        {
            if (!s_firstFrameDone)
            {
                s_firstFrameDone = true;
                SendToAll("OnApplicationPause", false);
            }
            // deltaTime is always a fixed 1/targetFrameRate, or 1/60 when that is unset, whereas
            // Unity measures each frame's real duration.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.deltaTime = dt;
            Time.unscaledDeltaTime = dt;
            Time.time += dt;
            Time.frameCount++;

            List<MonoBehaviour> list = Behaviours();
            foreach (MonoBehaviour b in list)
            {
                if (!b.m_started && Running(b))
                {
                    b.m_started = true;
                    Send(b, "Start", null);
                }
            }
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame at Time.fixedDeltaTime.
            Phase(list, "FixedUpdate");
            ResumeCoroutines(PHASE_FIXED);
            Phase(list, "Update");
            ResumeCoroutines(PHASE_UPDATE);
            Phase(list, "LateUpdate");
            GUI.LastTextArea = null;
            GUI.TextAreas.Clear();
            Phase(list, "OnGUI");
            ResumeCoroutines(PHASE_END);
            ProcessDestroy();
        }

        public static void Run(int frames)
        {
            s_stop = false;
            Stopwatch watch = Stopwatch.StartNew();
            double next = 0;
            for (int i = 0; (frames < 0 || i < frames) && !s_stop; i++)
            {
                Step();
                next += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
                double wait = next - watch.Elapsed.TotalSeconds;
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                }
            }
        }

        // Ends Run() after the current frame; may be called from any thread.
        public static void Stop()
        {
            s_stop = true;
        }

        public static void SetPause(bool paused)
        {
            SendToAll("OnApplicationPause", paused);
        }

        // Destroys every object at once (OnDisable/OnDestroy run) and clears the loop state, Time,
        // Application.targetFrameRate, Debug.Messages and the GUI text.
        public static void Reset()
        {
            foreach (GameObject go in AllObjects())
            {
                if (!go.m_destroyed && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            s_objects.Clear();
            s_coroutines.Clear();
            s_pendingDestroy.Clear();
            s_firstFrameDone = false;
            s_stop = false;
            Time.deltaTime = 0;
            Time.unscaledDeltaTime = 0;
            Time.time = 0;
            Time.frameCount = 0;
            Application.targetFrameRate = -1;
            lock (Debug.Messages)
            {
                Debug.Messages.Clear();
            }
            GUI.LastTextArea = null;
            GUI.TextAreas.Clear();
        }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static List<GameObject> AllObjects()
        {
            return new List<GameObject>(s_objects);
        }

        // ---- messages ----

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_objects)
            {
                foreach (Component c in go.m_components)
                {
                    if (c is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)c);
                    }
                }
            }
            return list;
        }

        private static bool Running(MonoBehaviour b)
        {
            return b.m_awoken && b.isActiveAndEnabled;
        }

        private static void Phase(List<MonoBehaviour> list, string message)
        {
            foreach (MonoBehaviour b in list)
            {
                if (b.m_started && Running(b))
                {
                    Send(b, message, null);
                }
            }
        }

        // To every awake behaviour of an active object.
        private static void SendToAll(string message, object arg)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.m_awoken && !b.m_destroyed && b.gameObject.activeInHierarchy)
                {
                    Send(b, message, new object[] { arg });
                }
            }
        }

        // Calls the message if the class chain declares it; an IEnumerator result runs as a coroutine.
        internal static void Send(MonoBehaviour b, string message, object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), message, args == null ? 0 : args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator && b.gameObject.activeInHierarchy)
                {
                    StartCoroutine(b, (IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // A message with an argument may also be declared without it.
        private static MethodInfo FindMethod(Type type, string message, int argCount)
        {
            var key = (type, message, argCount);
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && m.GetParameters().Length <= argCount && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_methods[key] = found;
            return found;
        }

        // Awake then OnEnable for a component added to (or woken on) an active object.
        internal static void Wake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.m_destroyed)
            {
                return;
            }
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                Send(b, "Awake", null);
            }
            if (b.m_enabled && !b.m_destroyed && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable", null);
            }
        }

        private static void Disable(MonoBehaviour b)
        {
            if (b.m_awoken && b.m_enabled)
            {
                Send(b, "OnDisable", null);
            }
            StopCoroutines(b, null);
        }

        // The object became active (or inactive) in the hierarchy: the same for its children
        // whose own flag is on.
        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (Component c in new List<Component>(go.m_components))
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_destroyed)
                {
                    continue;
                }
                if (active)
                {
                    Wake(b);
                }
                else
                {
                    Disable(b);
                }
            }
            foreach (Transform child in new List<Transform>(go.transform.m_children))
            {
                if (child.gameObject.m_activeSelf)
                {
                    ActivationChanged(child.gameObject, active);
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || !b.m_awoken || b.m_destroyed || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            Send(b, b.m_enabled ? "OnEnable" : "OnDisable", null);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.m_owner = owner;
            co.m_routine = routine;
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        // Stops the owner's coroutine given by handle, or all of them when it is null.
        internal static void StopCoroutines(MonoBehaviour owner, Coroutine handle)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_owner == owner && (handle == null || co == handle))
                {
                    co.m_done = true;
                    s_coroutines.Remove(co);
                }
            }
        }

        // Runs the routine up to its next yield.
        private static void Advance(Coroutine co)
        {
            while (!co.m_done)
            {
                bool more;
                try
                {
                    more = co.m_routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (co.m_done)
                {
                    return;
                }
                if (!more)
                {
                    co.m_done = true;
                    s_coroutines.Remove(co);
                    foreach (Coroutine waiter in co.m_waiters)
                    {
                        Advance(waiter);
                    }
                    return;
                }
                object wait = co.m_routine.Current;
                if (wait is IEnumerator)
                {
                    // A nested routine runs as a sub-coroutine of the same owner.
                    wait = StartCoroutine(co.m_owner, (IEnumerator)wait);
                }
                Coroutine child = wait as Coroutine;
                if (child != null)
                {
                    if (child.m_done)
                    {
                        continue;
                    }
                    child.m_waiters.Add(co);
                }
                co.m_wait = wait;
                co.m_waitFrame = Time.frameCount;
                co.m_waitPhase = s_phase;
                return;
            }
        }

        private static void ResumeCoroutines(int phase)
        {
            s_phase++;
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (!co.m_done && co.m_owner != null && Ready(co, phase))
                {
                    Advance(co);
                }
            }
        }

        private static bool Ready(Coroutine co, int phase)
        {
            object wait = co.m_wait;
            if (co.m_waitPhase >= s_phase || wait is Coroutine)
            {
                return false;
            }
            if (wait is WaitForFixedUpdate)
            {
                return phase == PHASE_FIXED;
            }
            if (wait is WaitForEndOfFrame)
            {
                return phase == PHASE_END;
            }
            if (phase != PHASE_UPDATE || co.m_waitFrame >= Time.frameCount)
            {
                return false;
            }
            WWW www = wait as WWW;
            return www == null || www.isDone;
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void ProcessDestroy()
        {
            foreach (KeyValuePair<Object, float> p in s_pendingDestroy.ToArray())
            {
                if (p.Value <= Time.time)
                {
                    s_pendingDestroy.Remove(p);
                    DestroyNow(p.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    ActivationChanged(go, false);
                }
                SendDestroy(go);
                if (go.transform.m_parent != null)
                {
                    go.transform.m_parent.m_children.Remove(go.transform);
                }
                MarkDestroyed(go);
                return;
            }
            Component c = obj as Component;
            if (c is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            if (c is MonoBehaviour)
            {
                MonoBehaviour b = (MonoBehaviour)c;
                if (b.gameObject.activeInHierarchy)
                {
                    Disable(b);
                }
                if (b.m_awoken)
                {
                    Send(b, "OnDestroy", null);
                }
            }
            if (c != null)
            {
                c.gameObject.m_components.Remove(c);
            }
            obj.m_destroyed = true;
        }

        private static void SendDestroy(GameObject go)
        {
            foreach (Component c in new List<Component>(go.m_components))
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.m_awoken && !b.m_destroyed)
                {
                    StopCoroutines(b, null);
                    Send(b, "OnDestroy", null);
                }
            }
            foreach (Transform child in new List<Transform>(go.transform.m_children))
            {
                SendDestroy(child.gameObject);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.m_destroyed = true;
            s_objects.Remove(go);
            foreach (Component c in go.m_components)
            {
                c.m_destroyed = true;
            }
            foreach (Transform child in go.transform.m_children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
