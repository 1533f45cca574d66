// Engine stand-in: the inside of the Unity player (object registry, lifecycle messages, Find and placeholders,
// Instantiate, Destroy, coroutines, Invoke, scene switching). Internal; Player.cs holds the host's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Player
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static int suspended, fillDepth; // suspended > 0: objects are being put together, no messages yet
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void Note(string s) => Log?.WriteLine(s);

        internal static void Report(Exception e, Component c, string method)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            string line = "exception: " + e.GetType().Name + ": " + e.Message + " (at " + (c is null ? "" : c.GetType().Name + ".") + method + ")";
            Exceptions.Add(line);
            ErrorLog?.WriteLine(StackTraces ? line + "\n" + e.StackTrace : line);
        }

        // ---- components ----
        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.comps.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Rigidbody2D rb) bodies.Add(rb);
            else if (c is Collider2D col) colliders.Add(col);
        }

        internal static Component Add(GameObject g, Type t, bool fill)
        {
            if (t == typeof(Transform)) return g.tr;
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (Get(g, r.type, false) == null && Concrete(r.type) != null) Add(g, Concrete(r.type), false);
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(t, true);
            }
            catch (Exception e)
            {
                Report(e, null, t.Name + " constructor");
                return null;
            }
            Attach(g, c);
            if (fill) Fill(c);
            Sync(c);
            return c;
        }

        // A placeholder answers GetComponent with a blank component added to it when it has none.
        internal static Component Get(GameObject g, Type t, bool lenient)
        {
            foreach (var c in g.comps)
                if (!c.destroyed && t.IsInstanceOfType(c)) return c;
            if (!lenient || g.destroyed || Concrete(t) == null) return null;
            return Add(g, Concrete(t), true);
        }

        static Type Concrete(Type t)
        {
            if (t == typeof(Collider2D)) return typeof(BoxCollider2D);
            if (t == typeof(Renderer)) return typeof(SpriteRenderer);
            bool ok = typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters &&
                      t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
            return ok ? t : null;
        }

        // Inspector (public) fields left unset get blank placeholders, as a scene would fill them.
        static void Fill(Component c)
        {
            // Nesting stops at four levels, since each placeholder component can have unset fields
            // of its own that would make further placeholders; fields deeper than that stay null.
            if (fillDepth >= 4) return;
            fillDepth++;
            try
            {
                for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                        if (f.IsPublic && !f.IsInitOnly && f.GetValue(c) == null && Blank(f.FieldType, f.Name, c.go) is object v)
                            f.SetValue(c, v);
            }
            finally
            {
                fillDepth--;
            }
        }

        static object Blank(Type ft, string name, GameObject owner)
        {
            if (ft == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(ft)) return Concrete(ft) == null ? null : Get(Child(owner, name), ft, true);
            if (typeof(Object).IsAssignableFrom(ft))
            {
                if (ft.IsAbstract) return null;
                var o = (Object)Activator.CreateInstance(ft, true);
                o.name = name;
                return o;
            }
            if (ft.IsArray && ft.GetArrayRank() == 1) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            return ft == typeof(string) ? "" : null;
        }

        static GameObject Child(GameObject owner, string name) =>
            owner.tr.kids.FirstOrDefault(k => k.go.name == name)?.go ?? Placeholder(name, owner.tr);

        internal static GameObject Placeholder(string name, Transform parent)
        {
            var g = new GameObject(name, parent == null) { placeholder = true };
            if (parent != null) Reparent(g.tr, parent);
            return g;
        }

        internal static void Reparent(Transform t, Transform p)
        {
            if (t.par != null) t.par.kids.Remove(t);
            else roots.Remove(t.go);
            t.par = p;
            if (p != null) p.kids.Add(t);
            else
            {
                t.go.inScene = true;
                roots.Add(t.go);
            }
        }

        // ---- lifecycle ----
        internal static void Sync(Component c)
        {
            if (suspended > 0 || c.destroyed || !(c is MonoBehaviour mb)) return;
            if (!mb.go.activeInHierarchy)
            {
                if (mb.on)
                {
                    mb.on = false;
                    Send(mb, "OnDisable");
                }
                StopRoutines(mb, null);
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
                if (mb.destroyed || !mb.go.activeInHierarchy) return;
            }
            if (mb.en != mb.on)
            {
                mb.on = mb.en;
                Send(mb, mb.on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void SyncTree(GameObject g)
        {
            if (suspended > 0 || g.destroyed) return;
            foreach (var c in g.comps.ToArray()) Sync(c);
            foreach (var k in g.tr.kids.ToArray()) SyncTree(k.go);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Message and Invoke targets: found by name on the script's class hierarchy, private ones too.
        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; m == null && k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
                foreach (var x in k.GetMethods(Fields))
                    if (x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1 &&
                        (m == null || x.GetParameters().Length == 0)) m = x;
            return methods[(t, name)] = m;
        }

        internal static object Call(Component c, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (Exception e)
            {
                Report(e, c, m.Name);
                return null;
            }
        }

        internal static bool Send(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Method(mb.GetType(), name);
            if (m != null) Call(mb, m, arg);
            return m != null;
        }

        internal static bool SendAll(GameObject g, string name, object arg = null)
        {
            bool any = false;
            foreach (var c in g.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) any |= Send(mb, name, arg);
            return any;
        }

        // ---- finding ----
        internal static List<GameObject> Walk(GameObject start)
        {
            var list = new List<GameObject>();
            void Visit(GameObject g)
            {
                list.Add(g);
                foreach (var k in g.tr.kids) Visit(k.go);
            }
            if (start != null) Visit(start);
            else foreach (var r in roots) Visit(r);
            return list;
        }

        internal static List<Object> FindAll(Type t, bool first)
        {
            var list = new List<Object>();
            foreach (var g in Walk(null))
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.comps)
                    if (!c.destroyed && t.IsInstanceOfType(c)) list.Add(c);
                if (first && list.Count > 0) break;
            }
            return list;
        }

        // GameObject.Find: the active object at the path (a name, "a/b", or "/root"), else null.
        internal static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool rooted = path[0] == '/';
            var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (var g in Walk(null))
                if (g.activeInHierarchy && At(g, parts, rooted)) return g;
            return null;
        }

        static bool At(GameObject g, string[] parts, bool rooted)
        {
            var t = g.tr;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.par)
                if (t is null || t.go.name != parts[i]) return false;
            return !rooted || t is null;
        }

        // Transform.FindChild: children by name along "a/b"; what is missing under a placeholder is made there.
        internal static Transform FindChild(Transform t, string path)
        {
            var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            for (; i < parts.Length; i++)
            {
                var next = t.kids.FirstOrDefault(k => k.go.name == parts[i]);
                if (next == null) break;
                t = next;
            }
            if (i < parts.Length && !t.go.placeholder) return null;
            for (; i < parts.Length; i++) t = Placeholder(parts[i], t).tr;
            return t;
        }

        internal static Object LoadPrefab(string path)
        {
            if (path == null) return null;
            // Unity's Resources.Load gives null when no asset is at the path; here every non-null
            // path yields a placeholder named after its last segment, so "UI/Coin" gives "Coin",
            // cached so repeated loads share one object until it is destroyed.
            if (!prefabs.TryGetValue(path, out var g) || g.destroyed)
                prefabs[path] = g = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { placeholder = true };
            return g;
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            suspended++;
            try
            {
                copy = Copy(src, null, map);
                copy.name = src.name + "(Clone)";
                if (pos.HasValue) copy.tr.lpos = pos.Value;
                if (rot.HasValue) copy.tr.lrot = rot.Value;
                foreach (var kv in map)
                    if (kv.Key is Component a && !(a is Transform)) CopyFields(a, (Component)kv.Value, map);
            }
            finally
            {
                suspended--;
            }
            SyncTree(copy);
            return original is Component ? map[original] : copy;
        }

        static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name, parent == null) { placeholder = s.placeholder, layer = s.layer, tag = s.tag, self = s.self };
            if (parent != null) Reparent(g.tr, parent);
            map[s] = g;
            map[s.tr] = g.tr;
            g.tr.lpos = s.tr.lpos;
            g.tr.lrot = s.tr.lrot;
            g.tr.lscale = s.tr.lscale;
            foreach (var c in s.comps)
                if (!ReferenceEquals(c, s.tr) && !c.destroyed)
                {
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    Attach(g, n);
                    map[c] = n;
                }
            foreach (var k in s.tr.kids) Copy(k.go, g.tr, map);
            return g;
        }

        // Scripts: their public fields; engine components: all their data.
        // References into the copied hierarchy are pointed at the copies.
        static void CopyFields(Component a, Component b, Dictionary<Object, Object> map)
        {
            if (a is Behaviour ba) ((Behaviour)b).en = ba.en;
            for (var t = a.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                // Private script fields, even those marked SerializeField, are not copied here,
                // while Unity copies every serialized field; public fields of any type are copied,
                // their references shared unless Remap finds them in the copied hierarchy.
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsInitOnly && (engine || f.IsPublic)) f.SetValue(b, Remap(f.GetValue(a), map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (v is Array arr && arr.Rank == 1)
            {
                var n = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) n.SetValue(Remap(arr.GetValue(i), map), i);
                return n;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in list) n.Add(Remap(x, map));
                return n;
            }
            return v;
        }

        // ---- Destroy (at the end of the frame) ----
        internal static void Destroy(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is Transform) Note("Can't destroy Transform component of '" + o.name + "'.");
            else doomed.Add(o);
        }

        static void FlushDestroys()
        {
            while (doomed.Count > 0)
            {
                var list = doomed.ToArray();
                doomed.Clear();
                foreach (var o in list) Kill(o);
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                KillTree(g, true);
                if (g.tr.par != null) g.tr.par.kids.Remove(g.tr);
                else roots.Remove(g);
            }
            else if (o is Component c)
            {
                KillComp(c, true);
                c.go.comps.Remove(c);
            }
            else o.destroyed = true;
        }

        static void KillTree(GameObject g, bool notify)
        {
            foreach (var c in g.comps.ToArray()) KillComp(c, notify);
            foreach (var k in g.tr.kids.ToArray()) KillTree(k.go, notify);
            g.destroyed = true;
        }

        static void KillComp(Component c, bool notify)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (notify && mb.on) Send(mb, "OnDisable");
                mb.on = false;
                StopRoutines(mb, null);
                CancelInvokes(mb, null);
                if (notify && mb.awoken) Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- coroutines ----
        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator e;
            internal string name;
            internal int frame;
            internal double at = -1;
            internal bool eof, done;
        }

        static readonly List<Routine> routines = new List<Routine>();

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e, string name)
        {
            if (e == null) return null;
            if (mb.destroyed || !mb.go.activeInHierarchy)
            {
                Note("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = mb, e = e, name = name };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            object y;
            try
            {
                if (!r.e.MoveNext())
                {
                    r.done = true;
                    return;
                }
                y = r.e.Current;
            }
            catch (Exception ex)
            {
                string n = r.e.GetType().Name;
                Report(ex, r.owner, r.name ?? (n.StartsWith("<") ? n.Substring(1, Math.Max(0, n.IndexOf('>') - 1)) : n));
                r.done = true;
                return;
            }
            r.frame = frame + 1;
            r.at = -1;
            r.eof = false;
            // Any other yielded value, including a nested Coroutine or an AsyncOperation, resumes
            // next frame just like null; Unity waits for those to finish.
            if (y is WaitForSeconds w) r.at = time + w.seconds;
            else if (y is WaitForEndOfFrame)
            {
                r.eof = true;
                if (inFrame && !inEof) r.frame = frame;
            }
        }

        static void Tick(bool eofPhase)
        {
            foreach (var r in routines.ToArray())
            {
                if (r.done || r.eof != eofPhase || frame < r.frame || (r.at >= 0 && time < r.at - 1e-6)) continue;
                Advance(r);
            }
            routines.RemoveAll(r => r.done);
        }

        internal static void StopRoutines(MonoBehaviour mb, Predicate<Routine> which)
        {
            foreach (var r in routines)
                if (ReferenceEquals(r.owner, mb) && (which == null || which(r))) r.done = true;
        }

        // ---- Invoke (scaled time) ----
        sealed class Pending
        {
            internal MonoBehaviour owner;
            internal string name;
            internal double at;
            internal float rate;
            internal bool done;
        }

        static readonly List<Pending> invokes = new List<Pending>();

        internal static void AddInvoke(MonoBehaviour mb, string name, float t, float rate) =>
            invokes.Add(new Pending { owner = mb, name = name, at = time + t, rate = rate });

        internal static void CancelInvokes(MonoBehaviour mb, string name)
        {
            foreach (var p in invokes)
                if (ReferenceEquals(p.owner, mb) && (name == null || p.name == name)) p.done = true;
        }

        static void RunInvokes()
        {
            foreach (var p in invokes.ToArray())
            {
                if (p.done || time < p.at - 1e-6) continue;
                if (p.rate > 0) p.at += p.rate;
                else p.done = true;
                var m = Method(p.owner.GetType(), p.name);
                if (m == null) Note("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.name + " couldn't be called.");
                else Call(p.owner, m, null);
            }
            invokes.RemoveAll(p => p.done);
        }

        // ---- scenes ----
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly string[] sceneOrder = { "SplashScene", "MenuScene", "PreloaderScene", "GameScene", "CutScene" };
        internal static string scene = "", pendingScene;
        static bool loading; // a load requested while one is under way waits for it
        internal static AsyncOperation pendingAsync;

        internal static void RequestLoad(string n)
        {
            pendingScene = n;
            // Outside a frame and outside another load, the scene is built before RequestLoad
            // returns, whereas Unity's LoadScene never loads within the call.
            if (!inFrame && !loading) CheckLoad();
        }

        internal static AsyncOperation RequestLoadAsync(string n)
        {
            // A second request replaces the first, which then never loads; Unity carries out each
            // async load it is given.
            pendingAsync = new AsyncOperation { scene = n };
            return pendingAsync;
        }

        static void CheckLoad()
        {
            while (pendingScene != null || (pendingAsync != null && pendingAsync.allowSceneActivation))
            {
                string n = pendingScene ?? pendingAsync.scene;
                if (pendingScene != null) pendingScene = null;
                else pendingAsync = null;
                DoLoad(n);
            }
        }

        static void DoLoad(string n)
        {
            loading = true;
            FlushDestroys();
            foreach (var r in roots.ToArray())
                if (!r.keep) Kill(r);
            FlushDestroys();
            scene = n;
            // With no builder the old scene is still torn down and scene names the new one; Unity
            // refuses to load a scene it does not know and leaves the current one in place.
            if (!scenes.TryGetValue(n, out var build)) Note("no builder registered for scene " + n);
            else
            {
                suspended++;
                try
                {
                    build();
                }
                catch (Exception e)
                {
                    Report(e, null, "scene " + n);
                }
                finally
                {
                    suspended--;
                }
            }
            foreach (var r in roots.ToArray()) SyncTree(r);
            loading = false;
        }
    }
}
