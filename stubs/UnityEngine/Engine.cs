// The stand-in's player loop (Unity's engine part): Awake/OnEnable/Start/Update/FixedUpdate/LateUpdate/OnDisable/OnDestroy
// called by name as Unity does, coroutines, Invoke, deferred Destroy, Instantiate. The runner in play/ drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static int frameCount;
        public static bool quit;

        /// <summary>Calls the named engine callback on a component if its script declares it; an exception is printed, as in Unity.</summary>
        public static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), method, args.Length);
            if (m == null) return;
            try
            {
                // Any callback that returns an IEnumerator is run as a coroutine here. Unity
                // allows this for Start and rejects it for Update or Awake.
                if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Report(ex.InnerException, c.GetType().Name + "." + method);
            }
        }

        public static void Report(Exception ex, string where)
        {
            var frame = new System.Diagnostics.StackTrace(ex, true).GetFrame(0);
            string line = frame?.GetFileLineNumber() > 0 ? $" at {System.IO.Path.GetFileName(frame.GetFileName())}:{frame.GetFileLineNumber()}" : "";
            Console.WriteLine($"{ex.GetType().Name}: {ex.Message} ({where}){line}");
        }

        static MethodInfo FindMethod(Type t, string name, int argc)
        {
            for (; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
                if (m != null) return m;
            }
            return null;
        }

        static bool Runs(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        internal static void Activate(Component c)
        {
            if (c.destroyed) return;
            if (awoken.Add(c)) Call(c, "Awake");
            if (!c.destroyed && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        /// <summary>Adds a component; the host sets its serialized fields in init, before Awake, as a scene does.</summary>
        public static Component AddComponent(GameObject g, Type type, Action<Component> init)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = g;
            g.components.Add(c);
            init?.Invoke(c);
            if (g.activeInHierarchy) Activate(c);
            return c;
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (enabled) Activate(b);
            else Call(b, "OnDisable");
        }

        internal static void HierarchyActiveChanged(GameObject g, bool active)
        {
            var all = new List<GameObject>();
            Gather(g, all);
            foreach (GameObject o in all)
            {
                foreach (Component c in o.components.ToList())
                {
                    if (active) Activate(c);
                    else
                    {
                        StopCoroutines(c);
                        if (c is Behaviour b && b.enabled && awoken.Contains(c)) Call(c, "OnDisable");
                    }
                }
            }
        }

        static void Gather(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform t in g.transform)
                if (t.gameObject.activeSelf) Gather(t.gameObject, all);
        }

        /// <summary>One frame: Start, FixedUpdate, Update, coroutines and Invokes, LateUpdate, then the destroyed objects go.</summary>
        public static void Step()
        {
            frameCount++;
            Time.Advance();
            List<Component> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (Component c in live)
                if (Runs(c) && c is Behaviour && started.Add(c)) Call(c, "Start");
            // FixedUpdate runs exactly once per frame, just before Update. Unity runs it on its
            // fixed timestep, so zero or several times in a frame.
            foreach (string cb in new[] { "FixedUpdate", "Update" })
                foreach (Component c in live)
                    if (Runs(c) && c is Behaviour) Call(c, cb);
            RunInvokes();
            RunCoroutines();
            foreach (Component c in live)
                if (Runs(c) && c is Behaviour) Call(c, "LateUpdate");
            Input.EndFrame();
            FlushDestroyed();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quit; i++) Step();
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner.destroyed) continue;
                Call(inv.owner, inv.method);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.time + time));

        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner).ToList()) StopCoroutine(co);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case Coroutine inner: return inner.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && Ready(co)) Advance(co);
        }

        // Runs a coroutine until its next yield, entering nested IEnumerators as Unity does.
        static void Advance(Coroutine co)
        {
            co.waitingOn = null;
            while (co.stack.Count > 0 && !co.done)
            {
                if (co.owner.destroyed) { StopCoroutine(co); return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Report(ex, co.owner.GetType().Name + "." + top.GetType().Name.Split('>')[0].TrimStart('<'));
                    StopCoroutine(co);
                    return;
                }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            destroyQueue.Add((obj, Time.time + t));
        }

        /// <summary>Destroys what Destroy marked and whose delay is over (Unity does it at the end of the frame).</summary>
        public static void FlushDestroyed()
        {
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform) DestroyNow(child.gameObject);
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToList())
                {
                    if (active && c is Behaviour b && b.enabled) Call(c, "OnDisable");
                    if (awoken.Contains(c)) Call(c, "OnDestroy");
                    Gone(c);
                }
                g.transform.parent?.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                if (awoken.Contains(c)) Call(c, "OnDestroy");
                Gone(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Gone(Component c)
        {
            StopCoroutines(c);
            if (c is MonoBehaviour mb) CancelInvoke(mb, null);
            awoken.Remove(c);
            started.Remove(c);
            c.destroyed = true;
        }

        /// <summary>Instantiate: copies the object with its children and components; references inside the copied tree point at the copies.</summary>
        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null)
            {
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", Any).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            root.transform.SetParent(parent, false);
            if (position.HasValue)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation;
            }
            if (root.activeInHierarchy) HierarchyActiveChanged(root, true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag };
            g.activeSelfValue = false;
            map[source] = g;
            var t = g.transform;
            map[source.transform] = t;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (t is RectTransform rt && source.transform is RectTransform srt)
            {
                rt.anchoredPosition = srt.anchoredPosition;
                rt.sizeDelta = srt.sizeDelta;
            }
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
            {
                var copy = (Component)typeof(object).GetMethod("MemberwiseClone", Any).Invoke(c, null);
                copy.gameObject = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.SetParent(t, false);
            }
            g.activeSelfValue = source.activeSelf;
            return g;
        }

        /// <summary>
        /// Only arrays and generic lists of Object get fresh copies. Any other list or array field,
        /// such as a List&lt;string&gt;, stays the same instance in the original and the clone.
        /// Unity's Instantiate gives the clone its own copy of serialized collections.
        /// </summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Any | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }
}
