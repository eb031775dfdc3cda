// Stand-in for the engine's physics: rays against the boxes of enabled colliders (the object's
// position and world scale, axis-aligned), and a step each frame that sends the trigger messages of
// overlapping boxes.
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

        /// <summary>The pairs of colliders that overlapped in the last step.</summary>
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// The physics step: OnTriggerEnter, then OnTriggerStay, then OnTriggerExit for each pair of
        /// overlapping boxes where one is a trigger and one belongs to a body that the other does
        /// not, on layers that meet.
        /// </summary>
        internal static void Step()
        {
            var colliders = new List<(Collider col, Vector3 center, Vector3 size, Rigidbody body)>();
            foreach (GameObject g in Host.scene)
            {
                Collider col = g.GetComponent<Collider>();
                if (Live(col)) colliders.Add((col, g.transform.position, g.transform.lossyScale, g.GetComponentInParent<Rigidbody>()));
            }
            var overlaps = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    int low = Math.Min(a.col.gameObject.layer, b.col.gameObject.layer), high = Math.Max(a.col.gameObject.layer, b.col.gameObject.layer);
                    if ((a.col.isTrigger || b.col.isTrigger) && a.body != b.body && !ignoredLayers.Contains((low, high)) && Overlap(a.center, a.size, b.center, b.size))
                        overlaps.Add((a.col, b.col));
                }
            foreach (var (a, b) in overlaps)
                Send(a, b, contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var (a, b) in contacts)
                if (!overlaps.Contains((a, b))) Send(a, b, "OnTriggerExit");
            contacts.Clear();
            contacts.UnionWith(overlaps);
        }

        static bool Live(Collider col)
        {
            if (col == null || col.doomed || !col.enabled || !col.gameObject.activeInHierarchy) return false;
            for (Transform t = col.transform; t != null; t = t.parent)
                if (t.gameObject.doomed) return false;
            return true;
        }

        /// <summary>
        /// Tells each collider of a pair that is still live about the other: its own object and, where
        /// its body sits on a parent, the parent too.
        /// </summary>
        static void Send(Collider a, Collider b, string message)
        {
            if (!Live(a) || !Live(b)) return;
            foreach (var (receiver, other) in new[] { (a, b), (b, a) })
            {
                receiver.gameObject.SendMessage(message, other);
                Rigidbody body = receiver.GetComponentInParent<Rigidbody>();
                if (body != null && body.gameObject != receiver.gameObject) body.gameObject.SendMessage(message, other);
            }
        }

        static bool Overlap(Vector3 a, Vector3 aSize, Vector3 b, Vector3 bSize)
        {
            const float touch = 1e-4f;
            return Math.Abs(a.x - b.x) < (Math.Abs(aSize.x) + Math.Abs(bSize.x)) / 2 - touch
                && Math.Abs(a.y - b.y) < (Math.Abs(aSize.y) + Math.Abs(bSize.y)) / 2 - touch
                && Math.Abs(a.z - b.z) < (Math.Abs(aSize.z) + Math.Abs(bSize.z)) / 2 - touch;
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
