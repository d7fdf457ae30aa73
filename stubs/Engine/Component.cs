// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts attached to a
// GameObject. The frame messages of a MonoBehaviour are sent by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject == null ? base.name : m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        // Per-instance engine state that a clone must not share with its original.
        internal virtual void ResetForClone()
        {
        }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public void GetComponentsInChildren<T>(List<T> results) { m_gameObject.GetComponentsInChildren<T>(results); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        // OnEnable/OnDisable follow when the object is active in the hierarchy.
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                EngineLoop.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_enabled && !m_destroyed && m_gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;

        internal override void ResetForClone()
        {
            m_awoken = false;
            m_started = false;
        }

        // Runs the first step at once; the rest is driven by EngineLoop.Step.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineLoop.StopCoroutines(this, routine);
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopCoroutines(this, null);
        }
    }

    public class YieldInstruction
    {
    }

    // Handle of a running coroutine; yielding it waits until it ends.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal object m_wait;
        internal int m_waitFrame;
        internal int m_waitPhase;
        internal bool m_done;
        internal List<Coroutine> m_waiters = new List<Coroutine>();
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
