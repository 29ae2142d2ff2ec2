// Stand-in of the Unity engine (not Unity's code): plain 2D physics. Bodies move by their
// velocity, dynamic ones fall and rest on solid colliders, and new overlaps send the trigger and
// collision enter messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public bool simulated = true;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string layerName)
        {
            // In this stub, a name that is not known yet is appended and given the next index;
            // Unity returns -1 for a layer name that is not defined.
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in Host.Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled) list.Add(col);
            return list;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D col in Colliders())
            {
                if ((layerMask & (1 << col.gameObject.layer)) == 0) continue;
                Bounds b = col.bounds;
                // Distance is measured to the collider's axis-aligned bounds box, whereas Unity
                // tests the collider's own shape.
                float dx = Math.Max(Math.Max(b.min.x - point.x, 0), point.x - b.max.x);
                float dy = Math.Max(Math.Max(b.min.y - point.y, 0), point.y - b.max.y);
                if (dx * dx + dy * dy <= radius * radius) return col;
            }
            return null;
        }

        internal static void Step(float dt)
        {
            var bodies = new List<Rigidbody2D>();
            foreach (GameObject go in Host.Live())
            {
                var rb = go.GetComponent<Rigidbody2D>();
                if (rb != null && rb.simulated && go.activeInHierarchy) bodies.Add(rb);
            }
            foreach (Rigidbody2D rb in bodies)
            {
                if (!rb.isKinematic) rb.velocity += gravity * dt;
                rb.transform.position += (Vector3)(rb.velocity * dt);
            }

            List<Collider2D> cols = Colliders().Where(c => c.attachedRigidbody == null || c.attachedRigidbody.simulated).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || (ra != null && ra == rb)) continue;
                    if (!Overlap(a.bounds, b.bounds)) continue;
                    now.Add((a, b));
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        Rest(a, ra, b);
                        Rest(b, rb, a);
                    }
                    if (contacts.Contains((a, b)) || contacts.Contains((b, a))) continue;
                    Send(a, b);
                    Send(b, a);
                }
            }
            contacts = now;
        }

        /// <summary>
        /// In this stub, overlaps are settled only by lifting a body that is not rising onto the
        /// other collider's top, when sunk 0 to 0.6 units, and zeroing its vertical speed; Unity's
        /// solver separates solid colliders in any direction.
        /// </summary>
        static void Rest(Collider2D self, Rigidbody2D body, Collider2D ground)
        {
            if (body == null || body.isKinematic || body.velocity.y > 0) return;
            float depth = ground.bounds.max.y - self.bounds.min.y;
            if (depth <= 0 || depth > 0.6f) return;
            body.transform.position += new Vector3(0, depth, 0);
            body.velocity = new Vector2(body.velocity.x, 0);
        }

        static void Send(Collider2D to, Collider2D other)
        {
            if (!to.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            bool trigger = to.isTrigger || other.isTrigger;
            var targets = new List<GameObject> { to.gameObject };
            Rigidbody2D rb = to.attachedRigidbody;
            if (rb != null && rb.gameObject != to.gameObject) targets.Add(rb.gameObject);
            foreach (GameObject go in targets)
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || !mb.enabled || !go.activeInHierarchy) continue;
                    if (trigger) Host.Call(mb, "OnTriggerEnter2D", other);
                    else if (!Host.Call(mb, "OnCollisionEnter2D", new Collision2D { collider = other }))
                        Host.Call(mb, "OnCollisionEnter2D");
                }
        }
    }
}
