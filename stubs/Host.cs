// Stand-in of the Unity engine (not Unity's code): the host that Unity's player is. It keeps the
// objects, builds registered scenes, runs frames (messages, physics, coroutines, invokes,
// animators) and quits. The example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static List<KeyValuePair<Object, float>> delayedDestroy = new List<KeyValuePair<Object, float>>();
        internal static bool loading;
        internal static int pendingScene = -1;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static string SceneName(int index) { return scenes[index].Key; }
        public static string activeScene { get { return SceneName(Application.loadedLevel); } }

        public static void RegisterScene(string sceneName, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(sceneName, build));
        }
        internal static int SceneIndex(string sceneName)
        {
            return scenes.FindIndex(s => s.Key == sceneName);
        }

        /// <summary>A fresh start of the player: no objects, no scenes, the game's statics cleared.</summary>
        public static void Reset(params Assembly[] gameAssemblies)
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); delayedDestroy.Clear(); scenes.Clear();
            pendingScene = -1;
            AsyncOperation.Take();
            Time.Reset();
            Camera.current = null;
            Physics2D.contacts.Clear();
            PlayerPrefs.Load();
            // Every static field that is neither const nor readonly in the given assemblies is set
            // to its type's default, so a field declared with an initializer of 5 reads 0
            // afterwards, unlike a fresh Unity player, which runs the initializers.
            foreach (Assembly a in gameAssemblies)
                foreach (Type t in a.GetTypes())
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition)
                            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }

        /// <summary>Marks a hierarchy as a prefab asset: it gets no messages and no physics.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.asset = true;
            return go;
        }

        public static void LoadScene(int index)
        {
            foreach (GameObject go in Live().ToList())
                if (!go.transform.root.gameObject.keep) DestroyNow(go);
            Application.loadedLevel = index;
            int first = objects.Count;
            loading = true;
            try { scenes[index].Value(); }
            finally { loading = false; }
            foreach (GameObject go in objects.Skip(first).ToList())
                if (!go.destroyed && go.activeInHierarchy && !go.isAsset) WakeObject(go);
            DestroyDue();
        }

        /// <summary>One frame of dt seconds of real time.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate and the physics step run exactly once per frame, using the frame's
            // scaled delta time, whenever timeScale is positive; Unity runs them on a fixed
            // timestep, zero or more times per frame.
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour mb in Behaviours())
                    if (mb.started && Runs(mb)) Call(mb, "FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!Runs(mb)) continue;
                if (!mb.started) { mb.started = true; Call(mb, "Start"); }
                if (Runs(mb)) Call(mb, "Update");
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.owner != null && co.Ready()) co.Step();
            coroutines.RemoveAll(co => co.done || co.owner == null);
            foreach (Invoke inv in invokes.ToArray())
            {
                if (inv.owner == null || Time.time < inv.next) continue;
                inv.next += inv.rate;
                if (inv.owner.gameObject.activeInHierarchy) Call(inv.owner, inv.method);
            }
            invokes.RemoveAll(inv => inv.owner == null);
            foreach (GameObject go in Live().ToList())
                foreach (Component c in go.components.ToArray())
                    if (c is Animator anim && anim.enabled && go.activeInHierarchy) anim.Advance();
            DestroyDue();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                List<AsyncOperation> ops = AsyncOperation.Take();
                LoadScene(index);
                foreach (AsyncOperation op in ops) op.Finish();
            }
            AsyncOperation.Hold();
        }

        static void DestroyDue()
        {
            foreach (var d in delayedDestroy.ToList())
                if (d.Value <= Time.time) { delayedDestroy.Remove(d); DestroyNow(d.Key); }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Step(1f / 60f);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>The active component of that type that the host's buttons call.</summary>
        public static Component Find(string typeName)
        {
            foreach (GameObject go in Live())
                foreach (Component c in go.components)
                    if (c.GetType().Name == typeName && go.activeInHierarchy && !(c is Behaviour b && !b.enabled)) return c;
            return null;
        }

        public static IEnumerable<GameObject> Live()
        {
            return objects.Where(go => !go.destroyed && !go.isAsset);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.isAsset && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            Type type = mb.GetType();
            string key = type.FullName + "." + name + "/" + args.Length;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return false;
            object result;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
            return true;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform t in go.transform.children.ToArray())
                foreach (GameObject g in Tree(t.gameObject)) yield return g;
        }

        internal static void Activate(GameObject go)
        {
            if (loading || go.isAsset) return;
            foreach (GameObject g in Tree(go).ToList())
                if (g.activeInHierarchy) WakeObject(g);
        }

        static void WakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (go.activeInHierarchy) Wake(c);
        }

        internal static void Wake(Component c)
        {
            if (loading || c.gameObject.isAsset || !(c is Behaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour mb) Call(mb, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            b.OnEnableInternal();
            if (b is MonoBehaviour mb) Call(mb, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            if (b is MonoBehaviour mb) Call(mb, "OnDisable");
        }

        internal static void Deactivate(GameObject go)
        {
            if (go.isAsset) return;
            foreach (GameObject g in Tree(go).ToList())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (c is Behaviour b && b.awoken && b.enabled) Disable(b);
                    if (c is MonoBehaviour mb) foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
                }
            }
        }

        /// <summary>
        /// No OnDisable or OnDestroy message reaches the destroyed behaviours here, whereas Unity
        /// sends both to active ones.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is Component comp && !(obj is Transform))
            {
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                return;
            }
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go == null) return;
            foreach (GameObject g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
            objects.RemoveAll(o => o.destroyed);
        }
    }
}
