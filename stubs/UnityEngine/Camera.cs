// Stand-in for Unity's Camera (not the engine): a perspective camera looking along its forward (+z) axis.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (var camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        private float TanHalfFov => Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        private float Aspect => (float)Screen.width / Screen.height;

        // Nothing is drawn here: the target keeps its pixels.
        public void Render()
        {
        }

        /// <summary>
        /// position.z is the distance from the camera along its forward axis.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float x = (position.x / Screen.width * 2f - 1f) * position.z * TanHalfFov * Aspect;
            float y = (position.y / Screen.height * 2f - 1f) * position.z * TanHalfFov;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float x = (local.x / (local.z * TanHalfFov * Aspect) + 1f) * 0.5f * Screen.width;
            float y = (local.y / (local.z * TanHalfFov) + 1f) * 0.5f * Screen.height;
            return new Vector3(x, y, local.z);
        }
    }
}
