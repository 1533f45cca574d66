// Engine stand-in: UnityEngine's built-in components (Camera, renderers, TextMesh, 2D physics, animation, particles).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // Orthographic; the screen is 1280x720 pixels and the camera's orthographicSize is half the view's height.
    public class Camera : Behaviour
    {
        const float Width = 1280, Height = 720;
        public float orthographicSize { get; set; } = 5;
        public int cullingMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        // The active camera tagged MainCamera, else the first active camera, else a placeholder camera.
        public static Camera main
        {
            get
            {
                var cameras = Player.FindAll(typeof(Camera), false);
                // Unity's Camera.main only considers enabled cameras tagged MainCamera and gives
                // null when there is none; this stub also takes disabled cameras, falls back to
                // the first camera on an active object, and with no camera at all makes a tagged
                // placeholder.
                if (cameras.Count > 0) return (Camera)(cameras.Find(c => ((Camera)c).CompareTag("MainCamera")) ?? cameras[0]);
                var g = Player.Placeholder("Main Camera", null);
                g.tag = "MainCamera";
                return g.AddComponent<Camera>();
            }
        }

        float Unit => 2 * orthographicSize / Height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // Uses a fixed 1280x720 screen and ignores rotation and rect, where Unity uses the
            // camera's real pixel rect; with orthographicSize 5 a pixel is 10/720 world units, so
            // (1280, 720, 0) maps to the camera position plus about (8.89, 5, 0).
            return new Vector3(c.x + (p.x - Width / 2) * Unit, c.y + (p.y - Height / 2) * Unit, c.z + p.z);
        }

        internal Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / Unit + Width / 2, (p.y - c.y) / Unit + Height / 2, p.z - c.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 s = WorldToScreenPoint(p);
            return new Vector3(s.x / Width, s.y / Height, s.z);
        }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public Material material { get => mat ??= new Material { name = name + " material" }; set => mat = value; }
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }

        // No pixels here: nothing to tint.
        public void SetColor(string n, Color c)
        {
        }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
        Material mat;
        public Material material { get => mat ??= new Material { name = name + " material" }; set => mat = value; }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public Font font { get; set; }
    }

    // Integrates velocity under gravity every frame (no contacts); see Physics2D.Simulate.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; } // degrees per second
        public float mass { get; set; } = 1;
        public float gravityScale { get; set; } = 1;
        public bool isKinematic { get; set; }
        public Vector2 centerOfMass { get; set; }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Centred on the transform's position and sized from the scaled shape alone, so rotation
        /// is ignored, whereas Unity's bounds enclose the rotated collider.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Size());
        internal virtual Vector3 Size() => Vector3.zero;

        // Distance along the (normalized) ray to the collider, 0 when the origin is inside, -1 for a miss.
        internal virtual float Hit(Vector2 o, Vector2 d)
        {
            Bounds b = bounds;
            float tmin = 0, tmax = float.PositiveInfinity;
            float[] org = { o.x, o.y }, dir = { d.x, d.y }, min = { b.min.x, b.min.y }, max = { b.max.x, b.max.y };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (org[i] < min[i] || org[i] > max[i]) return -1;
                    continue;
                }
                float t1 = (min[i] - org[i]) / dir[i], t2 = (max[i] - org[i]) / dir[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return -1;
            }
            return tmin;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector3 Size()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        float R => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal override Vector3 Size() => new Vector3(2 * R, 2 * R, 0);

        internal override float Hit(Vector2 o, Vector2 d)
        {
            Vector3 c = transform.position;
            float fx = o.x - c.x, fy = o.y - c.y, r = R, cc = fx * fx + fy * fy - r * r;
            if (cc <= 0) return 0;
            float b = fx * d.x + fy * d.y, disc = b * b - cc;
            if (disc < 0 || (d.x == 0 && d.y == 0)) return -1;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0 ? t : -1;
        }
    }

    public class Collision2D
    {
        readonly GameObject other;

        internal Collision2D(GameObject self, GameObject other)
        {
            this.other = other;
            Vector2 a = Attached(self)?.velocity ?? Vector2.zero;
            Vector2 b = Attached(other)?.velocity ?? Vector2.zero;
            relativeVelocity = new Vector2(b.x - a.x, b.y - a.y);
        }

        // The body a collider moves with: its own, else the nearest parent's (a wheel moves with its car).
        static Rigidbody2D Attached(GameObject g)
        {
            for (Transform t = g.transform; t != null; t = t.par)
                if (Player.Get(t.go, typeof(Rigidbody2D), false) is Rigidbody2D rb) return rb;
            return null;
        }

        public Transform transform => other.transform;
        public GameObject gameObject => other;
        public Vector2 relativeVelocity { get; }
    }

    public struct RaycastHit2D
    {
        internal readonly float distance;

        internal RaycastHit2D(Collider2D c, Vector2 p, float d)
        {
            collider = c;
            point = p;
            distance = d;
        }

        public Vector2 point { get; }
        public Collider2D collider { get; }
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~(1 << 2); // all but "Ignore Raycast"
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        public static RaycastHit2D Raycast(Vector2 o, Vector2 d) => Raycast(o, d, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit2D Raycast(Vector2 o, Vector2 d, float dist, int mask)
        {
            var hits = Cast(o, d, dist, mask);
            return hits.Count > 0 ? hits[0] : default;
        }

        public static RaycastHit2D[] RaycastAll(Vector2 o, Vector2 d, float dist) => Cast(o, d, dist, DefaultRaycastLayers).ToArray();

        // Against the enabled box and circle colliders of active objects, nearest first.
        static List<RaycastHit2D> Cast(Vector2 o, Vector2 d, float dist, int mask)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 dir = d.normalized;
            foreach (var c in Player.colliders.ToArray())
            {
                if (c.destroyed || !c.enabled || !c.gameObject.activeInHierarchy || (mask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Hit(o, dir);
                if (t >= 0 && t <= dist) hits.Add(new RaycastHit2D(c, new Vector2(o.x + dir.x * t, o.y + dir.y * t), t));
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        internal static void Simulate(float dt)
        {
            foreach (var rb in Player.bodies.ToArray())
            {
                if (rb.destroyed || rb.isKinematic || !rb.gameObject.activeInHierarchy) continue;
                Vector2 v = rb.velocity, g = gravity;
                rb.velocity = v = new Vector2(v.x + g.x * rb.gravityScale * dt, v.y + g.y * rb.gravityScale * dt);
                Transform t = rb.transform;
                Vector3 p = t.position;
                t.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
                // Spins about the transform's origin, ignoring centerOfMass, and mass never
                // enters; Unity's body turns about its center of mass.
                if (rb.angularVelocity != 0) t.rotation = Quaternion.Euler(0, 0, rb.angularVelocity * dt) * t.rotation;
            }
        }
    }

    public struct JointSuspension2D
    {
        public float angle { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    public class AnchoredJoint2D : Joint2D
    {
    }

    public class WheelJoint2D : AnchoredJoint2D
    {
        public JointSuspension2D suspension { get; set; }
    }

    public class AnimationState
    {
        public float weight { get; set; }
        public float speed { get; set; } = 1;
        public float time { get; set; }
        /// <summary>
        /// Always 0 here, as no clip is loaded; Unity gives the clip's length in seconds.
        /// </summary>
        public float length { get; }
        public bool enabled { get; set; }
    }

    // No clips here: it has no states to enumerate.
    public class Animation : Behaviour, IEnumerable
    {
        public IEnumerator GetEnumerator() => Array.Empty<AnimationState>().GetEnumerator();
    }

    // No state machines here: a state played from a point stays at that point.
    public class Animator : Behaviour
    {
        float normalized;

        /// <summary>
        /// Ignored here; in Unity it sets the trigger parameter of the state machine.
        /// </summary>
        public void SetTrigger(string n)
        {
        }

        public void Play(string n)
        {
            normalized = 0;
        }

        public void Play(int hash, int layer, float t)
        {
            normalized = t;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(normalized);
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(float t)
        {
            normalizedTime = t;
        }

        public float normalizedTime { get; }
    }

    // No pixels here: nothing to emit.
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Play(bool c)
        {
        }
    }
}
