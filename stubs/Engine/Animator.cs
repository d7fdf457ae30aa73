// Stand-in for UnityEngine.Animator and AnimatorCullingMode: no animation is played; the
// animator keeps its controller, culling mode and the parameters set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2,
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorCullingMode cullingMode;

        private Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { m_bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return m_bools.TryGetValue(name, out value) && value;
        }

        internal override void ResetForClone()
        {
            m_bools = new Dictionary<string, bool>(m_bools);
        }
    }
}
