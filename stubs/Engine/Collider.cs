// Stand-in for UnityEngine.Collider: there is no physics engine; the host reports a collider
// entering or leaving this trigger with SendTriggerEnter/SendTriggerExit (stand-in only), which
// send OnTriggerEnter/OnTriggerExit(other) to the running behaviours of this object.
namespace UnityEngine
{
    public class Collider : Component
    {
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
                if (b.isActiveAndEnabled)
                {
                    EngineLoop.Send(b, message, new object[] { other });
                }
            }
        }
    }
}
