// Stand-in for Unity's physics, plainly: every collider is a box of its size times the object's scale,
// centred on the object; rays hit boxes, and Engine reports new overlaps with a trigger as OnTriggerEnter.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal void Bounds(out Vector3 lo, out Vector3 hi)
        {
            Vector3 s = transform.Scaled(size), centre = transform.position;
            Vector3 extents = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
            lo = centre - extents;
            hi = centre + extents;
        }

        // Distance along the ray to the box, or infinity when the ray misses it or starts inside it (slab method).
        internal static float Enter(Vector3 lo, Vector3 hi, Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.PositiveInfinity;
            bool inside = lo.x < origin.x && origin.x < hi.x && lo.y < origin.y && origin.y < hi.y && lo.z < origin.z && origin.z < hi.z;
            bool hit = !inside && Slab(lo.x, hi.x, origin.x, direction.x, ref near, ref far)
                && Slab(lo.y, hi.y, origin.y, direction.y, ref near, ref far) && Slab(lo.z, hi.z, origin.z, direction.z, ref near, ref far);
            return hit && near <= far ? near : float.PositiveInfinity;
        }

        static bool Slab(float lo, float hi, float origin, float direction, ref float near, ref float far)
        {
            if (direction == 0) return lo <= origin && origin <= hi;
            float t1 = (lo - origin) / direction, t2 = (hi - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return true;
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
            foreach (Collider box in Engine.Colliders())
            {
                if (box.isTrigger || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 lo, hi;
                box.Bounds(out lo, out hi);
                float distance = Collider.Enter(lo, hi, origin, direction);
                if (distance <= maxDistance && distance < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = distance, point = origin + direction * distance };
            }
            return hitInfo.distance <= maxDistance;
        }
    }
}
