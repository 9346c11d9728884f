// Stand-in for UnityEngine's Camera (Unity engine, not available here).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic = false;
        public float orthographicSize = 5f;

        /// <summary>
        /// This ignores the MainCamera tag that Unity requires and returns the first enabled camera
        /// on an active object.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects)
                {
                    if (!go.activeInHierarchy)
                    {
                        continue;
                    }
                    foreach (Camera camera in go.GetComponents<Camera>())
                    {
                        if (camera.enabled && !camera.isDestroyed)
                        {
                            return camera;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// This is always the screen ratio, while Unity's aspect follows the camera's viewport and
        /// can be set.
        /// </summary>
        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        private float HalfHeightAt(float distance)
        {
            if (orthographic)
            {
                return orthographicSize;
            }
            return distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            Vector3 local = new Vector3(
                (position.x / Screen.width * 2f - 1f) * halfHeight * aspect,
                (position.y / Screen.height * 2f - 1f) * halfHeight,
                position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeightAt(local.z);
            return new Vector3(
                (local.x / (halfHeight * aspect) + 1f) * 0.5f * Screen.width,
                (local.y / halfHeight + 1f) * 0.5f * Screen.height,
                local.z);
        }
    }
}
