// A plain stand-in for the game engine's player loop (the engine can't be had on these machines):
// the host (examples/Play or a test) holds keys and runs frames; each frame runs the fixed ticks
// (Start, FixedUpdate, 2D physics and triggers), then Update, then deferred Destroys and a pending
// scene load. 60 fixed ticks a second, scaled by Time.timeScale.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, Coroutine c)> coroutines = new List<(MonoBehaviour, Coroutine)>();
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static bool building, inFrame;
        static float ticks;

        /// <summary>The keys held during the next frames.</summary>
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        /// <summary>Every object that exists, in creation order.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);
        /// <summary>Exceptions thrown by the scripts' messages (the engine logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Marks a template: it stays out of the scene, and Instantiate gives live clones.</summary>
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            foreach (var b in behaviours) b.destroyed = true;
            objects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); coroutines.Clear(); touching.Clear();
            Keys.Clear(); held.Clear(); before.Clear(); Errors.Clear();
            Time.timeScale = 1; ticks = 0;
            SceneManager.pending = -1;
        }

        public static void Frame()
        {
            inFrame = true;
            before = held; held = new HashSet<KeyCode>(Keys);
            for (ticks += Math.Max(Time.timeScale, 0); ticks >= 1 - 1e-4f; ticks--)
            {
                StartAll();
                foreach (var b in behaviours.ToArray()) if (b.fixedUpdate != null && b.Running) Call(b.fixedUpdate);
                StartAll();
                Physics();
                Flush();
            }
            StartAll();
            foreach (var b in behaviours.ToArray()) if (b.update != null && b.Running) Call(b.update);
            foreach (var (owner, c) in coroutines.ToArray())
                if (!owner.Running || !Call(() => { if (!c.routine.MoveNext()) coroutines.Remove((owner, c)); })) coroutines.Remove((owner, c));
            Flush();
            inFrame = false;
            if (SceneManager.pending >= 0) SceneManager.Load();
        }

        static void StartAll()
        {
            foreach (var b in behaviours.ToArray()) b.EnsureStarted();
        }

        internal static bool Call(Action a)
        {
            if (a == null) return true;
            try { a(); return true; }
            catch (Exception e)
            {
                if (Errors.Count < 100 && !Errors.Any(x => x.Message == e.Message && x.StackTrace == e.StackTrace))
                    Console.Error.WriteLine(e);
                Errors.Add(e);
                return false;
            }
        }

        static void Flush()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list)
                {
                    if (o is GameObject go) Kill(go);
                    else if (o is Component c && !(c is Transform)) { Drop(c); c.gameObject.components.Remove(c); }
                }
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var t in go.transform.children.ToArray()) Kill(t.gameObject);
            go.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            foreach (var c in go.components) Drop(c);
            objects.Remove(go);
        }

        static void Drop(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b) behaviours.Remove(b);
        }

        internal static void DestroyAllBut(Func<GameObject, bool> keep)
        {
            foreach (var go in objects.Where(o => o.transform.parent == null && !keep(o)).ToArray()) Kill(go);
            touching.Clear();
        }

        // Copies a component's saved state onto its clone, pointing references inside the copied
        // hierarchy at the copy's own objects.
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                foreach (var e in (System.Collections.IEnumerable)v) list.Add(Remap(e, map));
                return list;
            }
            return v;
        }

        // One physics step: bodies move by their velocity (a solid body stops at solid colliders),
        // then the triggers are sent.
        static void Physics()
        {
            const float dt = 1f / 60f;
            var colliders = objects.Where(o => o.Alive).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
            foreach (var go in objects.ToArray())
            {
                if (!go.Alive) continue;
                var rb3 = go.GetComponent<Rigidbody>();
                if (rb3 != null) go.transform.position += rb3.velocity * dt;
                var rb = go.GetComponent<Rigidbody2D>();
                if (rb == null || rb.velocity == Vector2.zero) continue;
                var body = go.components.OfType<Collider2D>().FirstOrDefault(c => !c.isTrigger && c.enabled);
                var p = go.transform.position;
                if (body == null) { go.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z); continue; }
                go.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y, p.z);
                if (Blocked(body, colliders)) go.transform.position = p;
                p = go.transform.position;
                go.transform.position = new Vector3(p.x, p.y + rb.velocity.y * dt, p.z);
                if (Blocked(body, colliders)) go.transform.position = p;
            }

            var listeners = colliders.Where(c => c.gameObject.components.OfType<MonoBehaviour>().Any(b => b.triggerEnter != null || b.triggerStay != null)).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in listeners)
                foreach (var b in colliders)
                {
                    // Unlike Unity, which sends trigger messages only when one of the pair has a
                    // Rigidbody2D, this stub sends them for any overlapping pair with a trigger.
                    if (a == b || a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    if (now.Contains(key) || !Overlap(a, b)) continue;
                    now.Add(key);
                }
            foreach (var (a, b) in now)
            {
                bool enter = !touching.Contains((a, b));
                Send(a, b, enter);
                Send(b, a, enter);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider2D self, Collider2D other, bool enter)
        {
            foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!m.Running || other.destroyed || !other.gameObject.Alive) continue;
                if (enter && m.triggerEnter != null) Call(() => m.triggerEnter(other));
                if (m.triggerStay != null && m.Running && !other.destroyed) Call(() => m.triggerStay(other));
            }
        }

        static bool Blocked(Collider2D body, List<Collider2D> colliders) =>
            colliders.Any(c => !c.isTrigger && c.gameObject != body.gameObject && !c.destroyed && Overlap(body, c));

        // Circles and rotated boxes, by separating axes.
        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 ha = a.Half, hb = b.Half;
            if (ha.x <= 0 || hb.x <= 0 || (!a.Circle && ha.y <= 0) || (!b.Circle && hb.y <= 0)) return false;
            Vector2 ca = a.transform.position, cb = b.transform.position;
            if (a.Circle && b.Circle) return (ca - cb).magnitude < ha.x + hb.x;
            if (a.Circle || b.Circle)
            {
                var (box, hbx, r, d) = a.Circle ? (b, hb, ha.x, ca - cb) : (a, ha, hb.x, cb - ca);
                float ang = -box.transform.eulerAngles.z * Mathf.PI / 180f;
                var local = new Vector2(d.x * Mathf.Cos(ang) - d.y * Mathf.Sin(ang), d.x * Mathf.Sin(ang) + d.y * Mathf.Cos(ang));
                var near = new Vector2(Math.Clamp(local.x, -hbx.x, hbx.x), Math.Clamp(local.y, -hbx.y, hbx.y));
                return (local - near).magnitude < r;
            }
            var axes = Axes(a).Concat(Axes(b));
            foreach (var ax in axes)
            {
                float pa = Project(a, ax), pb = Project(b, ax);
                float dist = Math.Abs((ca.x - cb.x) * ax.x + (ca.y - cb.y) * ax.y);
                if (dist >= pa + pb) return false;
            }
            return true;
        }


        static Vector2[] Axes(Collider2D c)
        {
            float ang = c.transform.eulerAngles.z * Mathf.PI / 180f;
            return new[] { new Vector2(Mathf.Cos(ang), Mathf.Sin(ang)), new Vector2(-Mathf.Sin(ang), Mathf.Cos(ang)) };
        }

        static float Project(Collider2D c, Vector2 axis)
        {
            var ax = Axes(c);
            var h = c.Half;
            return h.x * Math.Abs(ax[0].x * axis.x + ax[0].y * axis.y) + h.y * Math.Abs(ax[1].x * axis.x + ax[1].y * axis.y);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int active = -1;
        internal static int pending = -1;

        /// <summary>The host registers each scene's builder by its build index.</summary>
        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Inside a frame the load happens at the frame's end; outside one, at once.</summary>
        public static void LoadScene(int buildIndex)
        {
            pending = buildIndex;
            // Outside a frame this stub loads at once. Unity never loads at once; the scene is
            // loaded in the next frame.
            if (!Host.inFrame) Load();
        }

        internal static void Load()
        {
            int index = pending;
            pending = -1;
            Host.DestroyAllBut(o => o.keep);
            active = index;
            var before = new HashSet<GameObject>(Host.objects);
            Host.building = true;
            // An unregistered index throws KeyNotFoundException here, after the old objects are
            // already destroyed. Unity instead logs an error and keeps the current scene.
            try { scenes[index](); } finally { Host.building = false; }
            foreach (var go in Host.objects.Where(o => !before.Contains(o) && o.transform.parent == null).ToArray()) go.Live();
        }
    }
}
