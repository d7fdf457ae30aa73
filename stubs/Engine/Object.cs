// Stand-in for UnityEngine.Object: the base of every engine object. Destroyed objects compare
// equal to null, as in the engine; Destroy is carried out at the end of the frame by EngineLoop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId = 0;

        private string m_name = "";
        private int m_id = --s_nextId;
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        // Destroyed at the end of the current frame (or after t seconds).
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
            {
                return;
            }
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // One scene only in the stand-in: nothing is unloaded.
        }

        // A GameObject (or a component's GameObject) is cloned with its whole tree.
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Object clone;
            if (original is GameObject)
            {
                clone = ((GameObject)original).Clone();
            }
            else if (original is Component)
            {
                Component c = (Component)original;
                GameObject go = c.gameObject.Clone();
                clone = go.m_components[c.gameObject.m_components.IndexOf(c)];
            }
            else
            {
                clone = original is Material ? new Material((Material)original) : original.CloneShallow();
                clone.name = original.name + "(Clone)";
            }
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        // A copy with a fresh id; GameObject.Clone uses it for its components.
        internal Object CloneShallow()
        {
            Object o = (Object)MemberwiseClone();
            o.m_id = --s_nextId;
            return o;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.m_destroyed;
            bool yNull = (object)y == null || y.m_destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return m_id;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
