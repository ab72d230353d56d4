// Stand-in for Unity's physics, plainly: every collider is a box of its size times the object's scale,
// centred on the object; rays hit boxes, and Engine reports new overlaps with a trigger as OnTriggerEnter.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min { get { return transform.position - Extents(); } }
        internal Vector3 max { get { return transform.position + Extents(); } }

        Vector3 Extents()
        {
            Vector3 s = transform.Scaled(size);
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
        }

        internal bool Contains(Vector3 p)
        {
            Vector3 lo = min, hi = max;
            return lo.x < p.x && p.x < hi.x && lo.y < p.y && p.y < hi.y && lo.z < p.z && p.z < hi.z;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 lo = min, hi = max, otherLo = other.min, otherHi = other.max;
            return lo.x < otherHi.x && otherLo.x < hi.x && lo.y < otherHi.y && otherLo.y < hi.y && lo.z < otherHi.z && otherLo.z < hi.z;
        }

        // Distance along the ray to the box, or infinity when the ray misses it (slab method).
        internal float Enter(Vector3 origin, Vector3 direction)
        {
            Vector3 lo = min, hi = max;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < l[i] || o[i] > h[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (l[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest non-trigger box of an active object on a layer in the mask, not holding the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider box in Engine.Colliders().Where(c => !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0 && !c.Contains(origin)))
            {
                float distance = box.Enter(origin, direction);
                if (distance <= maxDistance && distance < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = distance, point = origin + direction * distance };
            }
            return hitInfo.distance <= maxDistance;
        }
    }
}
