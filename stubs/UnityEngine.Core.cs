// Stand-in for the Unity engine (UnityEngine core): Object, Component, Behaviour, MonoBehaviour, GameObject,
// Transform and the inspector attributes. The frame loop behind them is in UnityEngine.Loop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal string objName = "";

        // on a component the name is its GameObject's
        public string name
        {
            get { var c = this as Component; return c != null && (object)c.go != null ? c.go.objName : objName; }
            set { var c = this as Component; if (c != null && (object)c.go != null) c.go.objName = value; else objName = value; }
        }

        // destroyed objects, and components never put on a GameObject (made with new), count as null
        internal virtual bool Alive => !destroyed;
        internal static bool IsNull(Object o) => (object)o == null || !o.Alive;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

        public static Object Instantiate(Object original) => EngineHost.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            EngineHost.Clone(original, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)EngineHost.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)EngineHost.Clone(original, position, rotation);

        // takes effect at the end of the frame, or after t seconds of scaled time
        public static void Destroy(Object obj) => EngineHost.ScheduleDestroy(obj, 0f);
        public static void Destroy(Object obj, float t) => EngineHost.ScheduleDestroy(obj, t);

        // first component of type T on an active object of the scene
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) return g;
                foreach (var c in go.comps) if (c is T t && !IsNull(c)) return t;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        // life cycle as the engine tracks it
        [NonSerialized] internal bool awoken, enableCalled, started;

        internal override bool Alive => !destroyed && (object)go != null;

        public GameObject gameObject => go;
        public Transform transform => (object)go == null ? null : go.transform;

        // plain property: a game class may hide it with a field of the same name
        public string tag { get => go.tag; set => go.tag = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();

        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        // enabling an active behaviour runs OnEnable (and Start before its next Update)
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; EngineHost.EnabledChanged(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // game classes may be made with new as plain helpers; such an instance is not on any GameObject
        public MonoBehaviour() { }

        // calls a parameterless method by name (private or in a base class) after time seconds of scaled time
        public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => EngineHost.CancelInvoke(this, methodName);

        // runs the routine up to its first yield before returning
        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => EngineHost.StopCoroutine(routine);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] Transform tr;
        internal bool activeSelfField = true;
        internal string tagField = "Untagged";
        internal bool inScene;     // false for a prefab (asset) and while being cloned

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            objName = name;
            tr = new Transform();
            tr.go = this;
            comps.Add(tr);
            if (inScene) EngineHost.AddToScene(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag here, and FindGameObjectsWithTag and FindWithTag match
        /// it; Unity throws when a tag that is not defined in the project's tag manager is
        /// assigned.
        /// </summary>
        public string tag { get => tagField; set => tagField = value; }
        /// <summary>
        /// Any int is kept as the layer here; Unity accepts only 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !inScene) return false;
                for (var t = tr; (object)t != null; t = t.par)
                    if (!t.go.activeSelfField) return false;
                return true;
            }
        }

        // activating runs Awake/OnEnable (Start before the next Update); deactivating stops coroutines
        public void SetActive(bool value) => EngineHost.SetActive(this, value);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type type) => EngineHost.AddComponent(this, type);

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) return t;
            return default;
        }
        internal Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in comps) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }
        // this object first, then its active children depth first
        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy || !inScene)
            {
                var own = GetComponent<T>();
                if (own != null) return own;
            }
            foreach (var k in tr.kids)
            {
                if (!k.go.activeSelfField) continue;
                var found = k.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SendMessage(string methodName) =>
            EngineHost.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) =>
            EngineHost.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) =>
            EngineHost.SendMessage(this, methodName, null, false, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            EngineHost.SendMessage(this, methodName, value, true, options);

        // active objects only; "a/b" walks down from an object named a
        public static GameObject Find(string name)
        {
            EngineHost.NotInConstructor("GameObject.Find");
            if (name == null) return null;
            bool rootOnly = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var g in EngineHost.SceneObjects())
            {
                if (!g.activeInHierarchy || g.objName != parts[0]) continue;
                if (rootOnly && (object)g.tr.par != null) continue;
                Transform t = g.tr;
                for (int i = 1; i < parts.Length && (object)t != null; i++)
                {
                    Transform next = null;
                    foreach (var k in t.kids) if (k.go.objName == parts[i] && k.go.activeSelfField) { next = k; break; }
                    t = next;
                }
                if ((object)t != null) return t.go;
            }
            return null;
        }
        /// <summary>
        /// A tag that no active object carries gives an empty array here, even when the tag was
        /// never defined; Unity throws for a tag missing from the tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var g in EngineHost.SceneObjects()) if (g.activeInHierarchy && g.tagField == tag) list.Add(g);
            return list.ToArray();
        }
        /// <summary>
        /// An undefined tag gives null here; Unity throws for it, as it does in
        /// FindGameObjectsWithTag.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (var g in EngineHost.SceneObjects()) if (g.activeInHierarchy && g.tagField == tag) return g;
            return null;
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform par;
        [NonSerialized] internal readonly List<Transform> kids = new List<Transform>();
        [NonSerialized] internal Vector3 lp = Vector3.zero;
        [NonSerialized] internal Quaternion lr = Quaternion.identity;
        [NonSerialized] internal Vector3 ls = Vector3.one;

        internal Transform() { }

        /// <summary>
        /// Only readable here; in Unity parent can also be assigned, which acts as SetParent with
        /// the world pose kept.
        /// </summary>
        public Transform parent => par;
        public int childCount => kids.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) => kids[index];

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }

        public Vector3 position
        {
            get => (object)par == null ? lp : par.TransformPoint(lp);
            set => lp = (object)par == null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => (object)par == null ? lr : par.rotation * lr;
            set => lr = (object)par == null ? Norm(value) : Norm(Quaternion.Inverse(par.rotation) * Norm(value));
        }
        // 0..360 like the engine
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        internal Vector3 lossyScale
        {
            get
            {
                var s = ls;
                for (var p = par; (object)p != null; p = p.par) s = new Vector3(s.x * p.ls.x, s.y * p.ls.y, s.z * p.ls.z);
                return s;
            }
        }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;
        internal Vector3 right => rotation * Vector3.right;

        internal Vector3 TransformPoint(Vector3 p)
        {
            for (var t = this; (object)t != null; t = t.par)
                p = t.lr * new Vector3(p.x * t.ls.x, p.y * t.ls.y, p.z * t.ls.z) + t.lp;
            return p;
        }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if ((object)par != null) p = par.InverseTransformPoint(p);
            p = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        // a zero quaternion (new Quaternion(0,0,0,0)) is taken as no rotation
        static Quaternion Norm(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            if (m < 1e-5f) return Quaternion.identity;
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == (object)par) return;
            for (var a = p; (object)a != null; a = a.par) if ((object)a == this) return; // no cycles
            bool wasActive = go.activeInHierarchy;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 wsc = lossyScale;
            if ((object)par != null) par.kids.Remove(this);
            par = p;
            if ((object)p != null) p.kids.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = (object)p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z));
            }
            EngineHost.ActiveMaybeChanged(go, wasActive);
        }

        // direct children by name, inactive ones too; "a/b" walks down
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var k in t.kids) if (k.go.objName == part) { next = k; break; }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }
    }
}
