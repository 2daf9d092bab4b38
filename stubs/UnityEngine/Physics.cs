// Stand-in for Unity's physics: box colliders, raycasts and trigger overlaps, without a physics engine.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual bool Overlaps(Collider other)
        {
            return false;
        }

        internal virtual bool Raycast(Ray ray, out float distance)
        {
            distance = 0;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>
        /// The transform's scale is not applied to the box here, although Unity scales a
        /// BoxCollider by the transform's lossy scale. The same holds in Raycast.
        /// </summary>
        void Corners(out Vector3 min, out Vector3 max)
        {
            Quaternion rotation = transform.rotation;
            Vector3 middle = transform.position + rotation * center;
            Vector3 half = size / 2;
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                Vector3 p = middle + rotation * corner;
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }

        /// <summary>
        /// This compares the world-space axis-aligned bounds of both boxes, so two rotated boxes
        /// can count as overlapping where Unity, which tests the boxes themselves, finds no
        /// contact. A collider that is not a box never overlaps.
        /// </summary>
        internal override bool Overlaps(Collider other)
        {
            BoxCollider box = other as BoxCollider;
            if ((object)box == null)
            {
                return false;
            }
            Vector3 aMin, aMax, bMin, bMax;
            Corners(out aMin, out aMax);
            box.Corners(out bMin, out bMax);
            return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
        }

        internal override bool Raycast(Ray ray, out float distance)
        {
            Quaternion inverse = Quaternion.Inverse(transform.rotation);
            Vector3 origin = inverse * (ray.origin - (transform.position + transform.rotation * center));
            Vector3 direction = inverse * ray.direction;
            Vector3 half = size / 2;
            float near = float.MinValue;
            float far = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] h = { half.x, half.y, half.z };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < -h[i] || o[i] > h[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i];
                float t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || near < 0)
            {
                return false;
            }
            distance = near;
            return true;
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

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider collider in Player.Colliders())
            {
                float distance;
                if (collider.m_destroyed || !collider.enabled || !collider.gameObject.activeInHierarchy
                    || !collider.Raycast(ray, out distance) || distance > maxDistance || (found && distance >= hitInfo.distance))
                {
                    continue;
                }
                found = true;
                hitInfo.collider = collider;
                hitInfo.distance = distance;
                hitInfo.point = ray.origin + ray.direction * distance;
            }
            return found;
        }
    }
}
