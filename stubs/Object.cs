// Stand-in of the Unity engine (not Unity's code): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the lifecycle messages the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public class Object
    {
        public string name;
        [NonSerialized] internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other ? this == other : base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Cloner.CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            Cloner.CopyFields(map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeSelf) Host.Activate(clone);
            return (T)map[original];
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            Host.delayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        /// <summary>
        /// allowDestroyingAssets is ignored, so a prefab asset is destroyed as well, whereas Unity
        /// refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) { Host.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            // A child marks its whole root hierarchy as kept here; Unity's DontDestroyOnLoad works
            // only on root objects and leaves a child's hierarchy to be unloaded.
            go.transform.root.gameObject.keep = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Host.Live())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) { found.Add(go); continue; }
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            return all.Length > 0 ? (T)all[0] : null;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal bool keep;
        [NonSerialized] internal bool asset;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject() : this("GameObject") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool isAsset { get { return transform.root.gameObject.asset; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            if (value)
            {
                active = true;
                if (activeInHierarchy) Host.Activate(this);
            }
            else
            {
                bool was = activeInHierarchy;
                if (was) Host.Deactivate(this);
                active = false;
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Wake(c);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>
        /// A tag that no live object carries gives null here, even if it was never defined, unlike
        /// Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.Live())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// Each MonoBehaviour is called even when the object is inactive, and a message with no
        /// receiver passes silently; Unity sends nothing to inactive objects and by default logs an
        /// error when no receiver exists.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) Host.Call(mb, methodName);
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Rotation is a plain field: a child's rotation is not composed with its parent's, and
        /// position ignores rotation entirely, unlike Unity's Transform.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null) return localScale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }
        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return localPosition;
                Vector3 s = parentTransform.lossyScale;
                return parentTransform.position + new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
            }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 d = value - parentTransform.position;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
                Vector3 p = newParent.lossyScale;
                localScale = new Vector3(Div(scale.x, p.x), Div(scale.y, p.y), Div(scale.z, p.z));
            }
            else localScale = scale;
            position = world;
            if (!wasActive && gameObject.activeInHierarchy) Host.Activate(gameObject);
            else if (wasActive && !gameObject.activeInHierarchy) Host.Deactivate(gameObject);
        }

        /// <summary>
        /// Only direct children are matched, by exact name; Unity also accepts a slash-separated
        /// path such as a/b to reach deeper children.
        /// </summary>
        public Transform Find(string childName)
        {
            foreach (Transform t in children)
                if (t.gameObject.name == childName) return t;
            return null;
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                if (value) Host.Enable(this); else Host.Disable(this);
            }
        }
        internal virtual void OnEnableInternal() { }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wakeTime;
        internal bool realtime;
        internal bool waited;
        internal bool done;

        internal bool Ready()
        {
            return realtime ? Time.unscaledTime >= wakeTime : Time.time >= wakeTime;
        }
        internal void Step()
        {
            // A wait that follows a wait counts from the end of the first, so that short waits
            // keep their rate at any frame length.
            bool chained = waited;
            if (!routine.MoveNext()) { done = true; return; }
            object y = routine.Current;
            waited = y is WaitForSeconds || y is WaitForSecondsRealtime;
            bool wasRealtime = realtime;
            realtime = y is WaitForSecondsRealtime;
            float now = realtime ? Time.unscaledTime : Time.time;
            float from = chained && wasRealtime == realtime ? wakeTime : now;
            // Any other yielded value, a Coroutine included, resumes on the next frame; Unity
            // waits for a yielded Coroutine to finish first.
            if (y is WaitForSeconds w) wakeTime = from + w.seconds;
            else if (y is WaitForSecondsRealtime r) wakeTime = from + r.seconds;
            else wakeTime = now;
        }
    }

    internal class Invoke
    {
        internal MonoBehaviour owner;
        internal string method;
        internal float next;
        internal float rate;
    }

    static class Cloner
    {
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            bool loading = Host.loading;
            var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localScale = src.transform.localScale;
            dst.transform.rotation = src.transform.rotation;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.gameObject = dst;
                dst.components.Add(d);
                map[c] = d;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentTransform = dst.transform;
                dst.transform.children.Add(childClone.transform);
            }
            return dst;
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    bool engineType = t.Assembly == typeof(Object).Assembly;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Non-public fields of game scripts are never copied, so a private field
                        // marked for serialization keeps its default in the clone, unlike in
                        // Unity.
                        if (f.IsNotSerialized || (!f.IsPublic && !engineType)) continue;
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Other reference values, such as instances of plain serializable classes, end up
            // shared by original and clone; Unity copies them.
            return value;
        }
    }
}
