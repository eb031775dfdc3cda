// Stand-in for the engine's physics queries: rays against the boxes of enabled colliders (the
// object's position and world scale, axis-aligned). Contacts and triggers are not computed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }

        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        const int IgnoreRaycastLayer = 2;
        internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, ~(1 << IgnoreRaycastLayer));
        }

        /// <summary>The nearest collider in the mask within maxDistance; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            foreach (GameObject g in Host.scene)
            {
                Collider col = g.GetComponent<Collider>();
                if (col == null || !col.enabled || (layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
                float t = Entry(origin, dir, g.transform.position, g.transform.lossyScale);
                if (t >= 0 && t <= maxDistance && (hitInfo.transform == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { transform = g.transform, point = origin + dir * t, distance = t };
            }
            return hitInfo.transform != null;
        }

        static float Entry(Vector3 origin, Vector3 dir, Vector3 center, Vector3 size)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z }, c = { center.x, center.y, center.z }, s = { size.x, size.y, size.z };
            for (int i = 0; i < 3; i++)
            {
                float min = c[i] - Math.Abs(s[i]) / 2, max = c[i] + Math.Abs(s[i]) / 2;
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min || o[i] > max) return -1;
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }
}
