// Engine stand-in: the host side of the Unity player (frame loop, scene builders, injected input and events).
// Not Unity API: the example program and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static partial class Player
    {
        internal const float FrameTime = 1f / 30; // one frame of game time at timeScale 1

        public static TextWriter Log = Console.Out;        // Debug.Log and engine notes; null silences them
        public static TextWriter ErrorLog = Console.Error; // exceptions thrown by game code; null silences them
        public static bool StackTraces;                    // print the stack trace with each exception
        public static readonly List<string> Exceptions = new List<string>(); // every exception line since Reset
        public static readonly List<string> OpenedUrls = new List<string>();  // Application.OpenURL calls since Reset
        public static bool QuitRequested { get; internal set; }                // Application.Quit was called

        internal static int frame;
        internal static double time, unscaledTime; // accumulated in double so fixed steps add up exactly enough
        internal static float deltaTime = FrameTime, timeScale = 1;
        static bool inFrame, inEof;
        static readonly List<(string obj, string method, object value, double at)> mail = new List<(string, string, object, double)>();
        static readonly List<(GameObject g, int kind)> pointer = new List<(GameObject, int)>(); // 0 tap, 1 press, 2 release
        static readonly List<(GameObject g, Vector2 by)> moves = new List<(GameObject, Vector2)>();

        // Registers the builder that places the root objects of a scene when it is loaded.
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Called by a scene builder: a root object of the scene with these components; their inspector (public)
        // fields left unset are filled with blank placeholders.
        public static GameObject Place(string name, params Type[] components)
        {
            GameObject g;
            suspended++;
            try
            {
                g = new GameObject(name) { placeholder = true };
                foreach (var t in components)
                    if (Get(g, t, false) == null) Add(g, Concrete(t) ?? t, true);
            }
            finally
            {
                suspended--;
            }
            SyncTree(g);
            return g;
        }

        // UnitySendMessage: calls the named method on every component of the named object, on the next frame
        // or once `delay` unscaled seconds have passed (a service's answer over the network).
        public static void SendMessage(string objectName, string methodName, object value, float delay = 0)
        {
            mail.Add((objectName, methodName, value, unscaledTime + delay));
        }

        // Application.LoadLevel from the host: done at once between frames.
        public static void LoadScene(string name) => Application.LoadLevel(name);

        // One frame: messages, Start, physics, pointer events, Update, coroutines and Invoke, LateUpdate,
        // end-of-frame coroutines, destroys, then a requested scene switch.
        public static void Step()
        {
            if (inFrame) return;
            inFrame = true;
            try
            {
                frame++;
                unscaledTime += FrameTime;
                deltaTime = FrameTime * timeScale;
                time += deltaTime;
                behaviours.RemoveAll(b => b.destroyed);
                bodies.RemoveAll(b => b.destroyed);
                colliders.RemoveAll(c => c.destroyed);
                Input.BeginFrame();
                DeliverMail();
                foreach (var mb in behaviours.ToArray())
                    if (mb.on && !mb.started && !mb.destroyed)
                    {
                        mb.started = true;
                        Send(mb, "Start");
                    }
                Physics2D.Simulate(deltaTime);
                DeliverPointer();
                foreach (var mb in behaviours.ToArray())
                    if (mb.on && mb.started && !mb.destroyed) Send(mb, "Update");
                Tick(false);
                RunInvokes();
                foreach (var mb in behaviours.ToArray())
                    if (mb.on && mb.started && !mb.destroyed) Send(mb, "LateUpdate");
                inEof = true;
                Tick(true);
                inEof = false;
                FlushDestroys();
                CheckLoad();
            }
            finally
            {
                inFrame = inEof = false;
            }
        }

        // Frames for that many seconds of unscaled time (stops early when the game quits).
        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        // Drops every object (DontDestroyOnLoad ones too) without sending messages, and resets time, input,
        // the PlayerPrefs cache, the quit flag and the logs. Registered scene builders are kept.
        public static void Reset()
        {
            foreach (var r in roots.ToArray()) KillTree(r, false);
            foreach (var p in prefabs.Values) KillTree(p, false);
            roots.Clear();
            prefabs.Clear();
            behaviours.Clear();
            bodies.Clear();
            colliders.Clear();
            doomed.Clear();
            routines.Clear();
            invokes.Clear();
            mail.Clear();
            pointer.Clear();
            moves.Clear();
            frame = suspended = fillDepth = 0;
            time = unscaledTime = 0;
            deltaTime = FrameTime;
            timeScale = 1;
            inFrame = inEof = loading = false;
            scene = "";
            pendingScene = null;
            pendingAsync = null;
            QuitRequested = false;
            Exceptions.Clear();
            OpenedUrls.Clear();
            Physics2D.gravity = new Vector2(0, -9.81f);
            Input.Clear();
            PlayerPrefs.Forget();
        }

        // Pointer input, delivered at the next frame: OnMouseDown, OnMouseUpAsButton, OnMouseUp (with a touch and
        // the mouse at the object's screen position for that frame). An object whose collider is off takes no taps.
        public static void Tap(GameObject g) => pointer.Add((g, 0));
        public static void Press(GameObject g) => pointer.Add((g, 1));   // OnMouseDown, then a touch held on it
        public static void Release(GameObject g) => pointer.Add((g, 2)); // OnMouseUp, the touch ends

        // A swipe: a touch held on the object moves by `by` world units over ten frames, then lets go.
        public static void Drag(GameObject g, Vector2 by)
        {
            Press(g);
            Step();
            for (int i = 0; i < 10; i++)
            {
                moves.Add((g, by * 0.1f));
                Step();
            }
            Release(g);
        }

        // GetKeyDown is true in the next frame, GetKeyUp in the frame after (Escape is Android's back key).
        public static void Key(KeyCode k) => Input.queued.Add(k);

        // Physics events between two objects, sent at once to the scripts of both:
        // OnTrigger{phase}2D(the other's Collider2D) / OnCollision{phase}2D(Collision2D); phase Enter, Stay or Exit.
        public static void Trigger(GameObject a, GameObject b, string phase)
        {
            var ca = a.GetComponent<Collider2D>();
            var cb = b.GetComponent<Collider2D>();
            SendAll(a, "OnTrigger" + phase + "2D", cb);
            SendAll(b, "OnTrigger" + phase + "2D", ca);
        }

        public static void Collide(GameObject a, GameObject b, string phase)
        {
            SendAll(a, "OnCollision" + phase + "2D", new Collision2D(a, b));
            SendAll(b, "OnCollision" + phase + "2D", new Collision2D(b, a));
        }

        // The active object with that name (or "a/b" path), else the first active one with that tag.
        public static GameObject Lookup(string nameOrTag) => Find(nameOrTag) ?? GameObject.FindGameObjectWithTag(nameOrTag);

        // Every object of the scene (and DontDestroyOnLoad ones), depth first, inactive ones too.
        public static List<GameObject> Objects() => Walk(null);

        public static string PathOf(GameObject g)
        {
            string p = g.name;
            for (var t = g.tr.par; t != null; t = t.par) p = t.go.name + "/" + p;
            return p;
        }

        static void DeliverMail()
        {
            var list = mail.FindAll(x => x.at <= unscaledTime);
            mail.RemoveAll(x => x.at <= unscaledTime);
            foreach (var (obj, method, value, _) in list)
            {
                var g = Find(obj);
                if (g == null) Note("SendMessage: no active object named " + obj);
                else if (!SendAll(g, method, value)) Note("SendMessage " + method + " has no receiver on " + obj);
            }
        }

        static void DeliverPointer()
        {
            var list = pointer.ToArray();
            pointer.Clear();
            foreach (var (g, kind) in list)
            {
                if (g == null) continue;
                var col = Get(g, typeof(Collider2D), false) as Collider2D;
                if (kind != 2 && (!g.activeInHierarchy || (col != null && !col.en)))
                {
                    Note("input: " + PathOf(g) + " takes no input now");
                    continue;
                }
                Vector3 at = CameraOf(g).WorldToScreenPoint(g.tr.position);
                Input.Pointer(g, at, kind);
                if (kind < 2) SendAll(g, "OnMouseDown");
                if (kind == 0) SendAll(g, "OnMouseUpAsButton");
                if (kind != 1) SendAll(g, "OnMouseUp");
            }
            foreach (var (g, by) in moves)
            {
                Camera cam = CameraOf(g);
                Input.Move(g, cam.WorldToScreenPoint(g.tr.position + (Vector3)by) - cam.WorldToScreenPoint(g.tr.position));
            }
            moves.Clear();
        }

        // The camera that draws the object's layer.
        static Camera CameraOf(GameObject g) =>
            (Camera)FindAll(typeof(Camera), false).Find(c => (((Camera)c).cullingMask & (1 << g.layer)) != 0) ?? Camera.main;
    }
}
