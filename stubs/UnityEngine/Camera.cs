// Stand-in for the Unity engine (UnityEngine): a pinhole camera at its transform's pose, looking along forward, over Screen.width × Screen.height.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public float aspect
        {
            get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; }
        }

        private float TanHalf
        {
            get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((2f * position.x - 1f) * TanHalf * aspect, (2f * position.y - 1f) * TanHalf, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        /// <summary>Screen pixels (y from the bottom); z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float x = local.x / (local.z * TanHalf * aspect), y = local.y / (local.z * TanHalf);
            return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, local.z);
        }
    }
}
