// Stand-in for UnityEngine.Events: UnityAction and UnityEvent with 0 to 4 arguments (listeners
// only for 0 and 1, the ones the game adds). Listeners run in the order they were added; Invoke
// works on a copy, so a listener may change the list.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> m_calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_calls.Clear();
        }

        protected void Add(Delegate call)
        {
            m_calls.Add(call);
        }

        protected void Remove(Delegate call)
        {
            m_calls.Remove(call);
        }

        protected List<Delegate> Calls()
        {
            return new List<Delegate>(m_calls);
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void Invoke()
        {
            foreach (Delegate d in Calls())
            {
                ((UnityAction)d)();
            }
        }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Calls())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }

    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
    }

    public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
    {
    }

    public abstract class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
    }
}
