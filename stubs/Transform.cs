// Stand-in for the Unity engine: Transform and RectTransform (positions, rotations, the hierarchy).
using System.Collections.Generic;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Numerics.Quaternion rotation = Numerics.Quaternion.Identity;
        public Transform parent { get; private set; }
        /// <summary>
        /// Each transform keeps its own position and rotation, so moving or turning a parent leaves
        /// children where they are. In Unity, position is in world space and follows the parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            else GameObject.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else if (!gameObject.destroyed) GameObject.roots.Add(gameObject);
        }

        internal void CopyFrom(Transform other)
        {
            parent = other.parent;
            if (parent != null) parent.children[parent.children.IndexOf(other)] = this;
            children.AddRange(other.children);
            foreach (Transform child in children) child.parent = this;
            position = other.position;
            localScale = other.localScale;
            rotation = other.rotation;
        }

        public Vector3 forward => Rotated(Vector3.forward);
        public Vector3 up => Rotated(Vector3.up);
        public Vector3 right => Rotated(Vector3.right);

        private Vector3 Rotated(Vector3 v)
        {
            Numerics.Vector3 r = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation);
            return new Vector3(r.X, r.Y, r.Z);
        }

        // Unity's Euler order: z first, then x, then y.
        private static Numerics.Quaternion FromEuler(Vector3 e)
        {
            return Numerics.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad);
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = forward, r = right, u = up;
                float x = Mathf.Asin(Mathf.Clamp(-f.y, -1f, 1f));
                float y = Mathf.Atan2(f.x, f.z);
                float z = Mathf.Atan2(r.y, u.y);
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
            set { rotation = FromEuler(value); }
        }

        private static float Degrees(float radians)
        {
            float d = radians * Mathf.Rad2Deg % 360f;
            return d < 0 ? d + 360f : d;
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = Numerics.Quaternion.Normalize(rotation * FromEuler(eulers));
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Not tied to position here, whereas in Unity setting it moves the transform.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
    }
}
