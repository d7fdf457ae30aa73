// Stand-in for UnityEngine.GameObject: a named node holding a Transform and components.
// Component messages (Awake, OnEnable, OnDisable) are sent through EngineLoop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        // The root of a loaded asset: its tree stays outside the scene (not found, no messages).
        internal bool m_asset;
        private Transform m_transform;

        public int layer { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            EngineLoop.Register(this);
        }

        // Bare object for Clone: components and registration are added by the caller.
        private GameObject(GameObject original)
        {
            name = original.name;
            m_activeSelf = original.m_activeSelf;
            layer = original.layer;
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf || m_asset)
                {
                    return false;
                }
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy)
            {
                EngineLoop.ActivationChanged(this, !was);
            }
        }

        // Active objects by name; "a/b" follows the path from an object named "a", "/a/b" from a root.
        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            string path = rootOnly ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in EngineLoop.AllObjects())
            {
                if (go.name != first || (rootOnly && go.transform.parent != null))
                {
                    continue;
                }
                GameObject found = go;
                if (slash >= 0)
                {
                    Transform t = go.transform.Find(path.Substring(slash + 1));
                    found = t == null ? null : t.gameObject;
                }
                if (found != null && found.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Awake, then OnEnable, run at once when the object is active in the hierarchy. Each
        // component the type requires (RequireComponent) and does not derive from is added first
        // when missing; a required RectTransform replaces the plain Transform.
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!required.m_Type0.IsAssignableFrom(componentType) && GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            // Any Transform type replaces the current Transform in this stub, even a plain one;
            // Unity lets only a subclass such as RectTransform replace it and refuses to add a
            // second plain Transform.
            if (c is Transform)
            {
                // A Transform subclass (e.g. RectTransform) replaces the plain Transform.
                Transform t = (Transform)c;
                if (m_transform != null)
                {
                    t.TakeOver(m_transform);
                    m_components.Remove(m_transform);
                    m_transform.m_destroyed = true;
                }
                m_transform = t;
                m_components.Insert(0, t);
                return t;
            }
            m_components.Add(c);
            if (activeInHierarchy)
            {
                EngineLoop.Wake(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            Collect(list, false, false);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(list, true, false);
            return list.Count > 0 ? list[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(list, true, includeInactive);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            Collect(results, true, false);
        }

        // Depth first, this object first; inactive objects only when asked.
        private void Collect<T>(List<T> list, bool children, bool includeInactive)
        {
            if (children && !includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            if (children)
            {
                foreach (Transform child in m_transform.m_children)
                {
                    child.gameObject.Collect(list, true, includeInactive);
                }
            }
        }

        // Copy of the whole tree; references between cloned objects point into the copy.
        // Awake/OnEnable run on the copy when it is active.
        internal GameObject Clone()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(map);
            copy.name = name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is Component)
                {
                    Rehome(o, map);
                }
            }
            if (copy.activeInHierarchy)
            {
                EngineLoop.ActivationChanged(copy, true);
            }
            return copy;
        }

        private GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(this);
            map[this] = copy;
            foreach (Component c in m_components)
            {
                if (c.m_destroyed)
                {
                    continue;
                }
                Component cc = (Component)c.CloneShallow();
                cc.m_gameObject = copy;
                cc.ResetForClone();
                copy.m_components.Add(cc);
                if (cc is Transform)
                {
                    copy.m_transform = (Transform)cc;
                }
                map[c] = cc;
            }
            foreach (Transform child in m_transform.m_children)
            {
                GameObject childCopy = child.gameObject.CloneTree(map);
                childCopy.m_transform.m_parent = copy.m_transform;
                copy.m_transform.m_children.Add(childCopy.m_transform);
            }
            EngineLoop.Register(copy);
            return copy;
        }

        // Fields (and arrays) of the game's component classes that point into the original tree.
        private static void Rehome(Object o, Dictionary<Object, Object> map)
        {
            // Only fields that hold an Object directly or an Object[] array are remapped here.
            // Unity also remaps references inside serialized List<T> fields and nested
            // serializable classes, which keep pointing into the original tree in this stub.
            for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Transform) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    Object target;
                    if (v is Object && map.TryGetValue((Object)v, out target))
                    {
                        f.SetValue(o, target);
                    }
                    else if (v is Object[])
                    {
                        Object[] arr = (Object[])((Object[])v).Clone();
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if ((object)arr[i] != null && map.TryGetValue(arr[i], out target))
                            {
                                arr[i] = target;
                            }
                        }
                        f.SetValue(o, arr);
                    }
                }
            }
        }
    }
}
