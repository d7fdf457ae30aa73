// Stand-in for UnityEngine.Camera, RenderTexture and Ray: a camera keeps what is set on it and
// maps between world and screen with a plain orthographic projection (no rendering).
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        // The first enabled camera on an active object.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.AllObjects())
                {
                    if (!go.activeInHierarchy)
                    {
                        continue;
                    }
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // Pixels per world unit: the viewport's pixel height spans 2 * orthographicSize.
        private float Scale
        {
            get { return rect.height * Screen.height / (2f * orthographicSize); }
        }

        private Vector2 Center
        {
            get { return new Vector2((rect.x + rect.width / 2f) * Screen.width, (rect.y + rect.height / 2f) * Screen.height); }
        }

        // Screen pixels (x, y) and the distance in front of the camera (z).
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 c = Center;
            return new Vector3(c.x + local.x * Scale, c.y + local.y * Scale, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector2 c = Center;
            Vector3 local = new Vector3((position.x - c.x) / Scale, (position.y - c.y) / Scale, 0);
            return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
        }
    }
}
