// Stand-in for the Unity engine: Camera, Screen, rays and BoxCollider ray casts.
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Always 1080, whereas Unity reports the current window's height in pixels.
        /// </summary>
        public static int height => 1080;
    }

    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.isActiveAndEnabled);

        /// <summary>
        /// Casts straight along world z from the camera's depth at the given x and y, ignoring
        /// rotation and projection. Unity's ray instead follows the camera's projection through
        /// that screen pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal bool Intersect(Ray ray, out float distance)
        {
            Vector3 c = transform.position + center, half = size * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { c.x - half.x, c.y - half.y, c.z - half.z }, max = { c.x + half.x, c.y + half.y, c.z + half.z };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            distance = System.Math.Max(near, 0);
            return near <= far && far >= 0;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            bool hit = false;
            foreach (BoxCollider box in PlayerLoop.Live<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy || !box.Intersect(ray, out float distance)) continue;
                if (hit && distance >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { collider = box, distance = distance };
                hit = true;
            }
            return hit;
        }
    }
}
