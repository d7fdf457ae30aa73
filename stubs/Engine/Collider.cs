// Stand-in for UnityEngine.Collider: there is no physics engine; the host reports a collider
// entering or leaving this trigger with SendTriggerEnter/SendTriggerExit (stand-in only), which
// send OnTriggerEnter/OnTriggerExit(other) to the running behaviours of this object.
using System.Reflection;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public void SendTriggerEnter(Collider other)
        {
            Send("OnTriggerEnter", other);
        }

        public void SendTriggerExit(Collider other)
        {
            Send("OnTriggerExit", other);
        }

        private void Send(string message, Collider other)
        {
            foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
            {
                if (!b.isActiveAndEnabled)
                {
                    continue;
                }
                for (System.Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (m != null)
                    {
                        m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { other });
                        break;
                    }
                }
            }
        }
    }
}
