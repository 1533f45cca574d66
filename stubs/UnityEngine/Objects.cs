// Engine stand-in: UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public string name
        {
            get => this is Component c && !(c.go is null) ? c.go.name : _name;
            set
            {
                if (this is Component c && !(c.go is null)) c.go.name = value;
                else _name = value;
            }
        }

        // Like Unity, a destroyed object compares equal to null and is false as a bool.
        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool (Object o) => !Dead(o);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original) => Player.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Player.Clone(original, position, rotation);
        public static T Instantiate<T>(T original)
            where T : Object => (T)Player.Clone(original, null, null);
        public static void Destroy(Object obj) => Player.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            if (g != null) g.tr.root.go.keep = true;
        }

        public static T FindObjectOfType<T>()
            where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t) => Player.FindAll(t, true).FirstOrDefault();

        public static T[] FindObjectsOfType<T>()
            where T : Object => Player.FindAll(typeof(T), false).ConvertAll(o => (T)o).ToArray();
        public static Object[] FindObjectsOfType(Type t) => Player.FindAll(t, false).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;

        public Transform transform => go?.tr;
        public GameObject gameObject => go;
        public string tag { get => go.tag; set => go.tag = value; }
        public Rigidbody2D rigidbody2D => go.GetComponent<Rigidbody2D>();
        public Collider2D collider2D => go.GetComponent<Collider2D>();
        public Renderer renderer => go.GetComponent<Renderer>();
        public Animation animation => go.GetComponent<Animation>();
        public Camera camera => go.GetComponent<Camera>();

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>()
        {
            for (var t = go.tr; t != null; t = t.par)
                if (t.go.activeInHierarchy && Player.Get(t.go, typeof(T), false) is T c) return c;
            return go.placeholder && Player.Get(go, typeof(T), true) is T p ? p : default;
        }

        public bool CompareTag(string tag) => go.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled
        {
            get => en;
            set
            {
                if (en == value) return;
                en = value;
                Player.Sync(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, on; // on: OnEnable sent and no OnDisable since

        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Player.Method(GetType(), methodName);
            if (m == null)
            {
                Player.Note("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Player.StartRoutine(this, Player.Call(this, m, value) as IEnumerator, methodName);
        }

        public void StopCoroutine(IEnumerator routine) => Player.StopRoutines(this, r => r.e == routine);
        public void StopCoroutine(string methodName) => Player.StopRoutines(this, r => r.name == methodName);
        public void Invoke(string methodName, float time) => Player.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Player.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Player.CancelInvokes(this, methodName);
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal Transform tr;
        internal readonly List<Component> comps = new List<Component>();
        internal bool self = true;    // activeSelf
        internal bool inScene;        // false for prefabs (Resources.Load), which never run
        internal bool placeholder;    // stands in for scene or prefab content: lenient GetComponent/FindChild
        internal bool keep;           // DontDestroyOnLoad
        string _tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            tr = new Transform();
            Player.Attach(this, tr);
            if (inScene) Player.roots.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is stored here and null becomes Untagged, unlike Unity, which throws a
        /// UnityException when a tag is not defined in the tag manager.
        /// </summary>
        public string tag { get => _tag; set => _tag = value ?? "Untagged"; }
        /// <summary>
        /// This stub stores any int, unlike Unity, which reports an error for a layer outside 0 to
        /// 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (tr.par == null ? inScene : tr.par.go.activeInHierarchy);

        public void SetActive(bool v)
        {
            if (self == v) return;
            self = v;
            Player.SyncTree(this);
        }

        public bool CompareTag(string tag) => _tag == tag;
        public T AddComponent<T>()
            where T : Component => (T)Player.Add(this, typeof(T), false);
        public T GetComponent<T>() => Player.Get(this, typeof(T), placeholder) is T c ? c : default;

        public T GetComponentInChildren<T>()
        {
            foreach (var g in Player.Walk(this))
                if (g.activeInHierarchy && Player.Get(g, typeof(T), false) is T c) return c;
            return placeholder ? GetComponent<T>() : default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            foreach (var g in Player.Walk(this))
                if (g.activeInHierarchy)
                    foreach (var c in g.comps)
                        if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public static GameObject Find(string name) => Player.Find(name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag simply matches nothing here and gives an empty array, unlike Unity,
        /// which throws a UnityException for a tag not defined in the tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Player.Walk(null).Where(g => g.activeInHierarchy && g.CompareTag(tag)).ToArray();

        public Collider2D collider2D => GetComponent<Collider2D>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform par;
        internal readonly List<Transform> kids = new List<Transform>();
        internal Vector3 lpos, lscale = Vector3.one;
        internal Quaternion lrot = Quaternion.identity;

        internal Transform()
        {
        }

        public Vector3 localPosition { get => lpos; set => lpos = value; }
        public Vector3 localScale { get => lscale; set => lscale = value; }
        public Vector3 position
        {
            get => par == null ? lpos : par.TransformPoint(lpos);
            set => lpos = par == null ? value : par.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => par == null ? lrot : par.rotation * lrot;
            set => lrot = par == null ? Fix(value) : Quaternion.Inverse(par.rotation) * Fix(value);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }
        public Vector3 lossyScale => par == null ? lscale : Vector3.Scale(par.lossyScale, lscale);

        // Setting right/up turns the object about z (2D).
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.Euler(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.Euler(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg - 90); }
        public Transform parent { get => par; set => SetParent(value); }

        public Transform root
        {
            get
            {
                var t = this;
                while (t.par != null) t = t.par;
                return t;
            }
        }

        public int childCount => kids.Count;

        // Keeps the world position, rotation and scale, like Unity.
        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, par)) return;
            for (var a = p; !(a is null); a = a.par)
                if (ReferenceEquals(a, this)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Player.Reparent(this, p);
            position = pos;
            rotation = rot;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            lscale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            Player.SyncTree(go);
        }

        public Transform FindChild(string n) => Player.FindChild(this, n);

        public Transform GetChild(int i)
        {
            while (go.placeholder && i >= kids.Count && i >= 0) Player.Placeholder("Child " + kids.Count, this);
            if (i < 0 || i >= kids.Count) throw new UnityException("Transform child out of bounds");
            return kids[i];
        }

        public void Translate(Vector3 v) => position = position + rotation * v;
        public Vector3 InverseTransformDirection(Vector3 p) => Quaternion.Inverse(rotation) * p;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 l = lpos + lrot * Vector3.Scale(lscale, p);
            return par == null ? l : par.TransformPoint(l);
        }

        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 l = Quaternion.Inverse(lrot) * ((par == null ? w : par.InverseTransformPoint(w)) - lpos);
            return new Vector3(Div(l.x, lscale.x), Div(l.y, lscale.y), Div(l.z, lscale.z));
        }

        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();

        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        static Quaternion Fix(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m < 1e-6f ? Quaternion.identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
