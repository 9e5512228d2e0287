// Stand-in for the Unity engine's player loop (UnityEngine): the scene, waking components, the frame step
// (Start, Update, Invoke, coroutines, rigidbodies, trigger contacts, deferred Destroy), messages by name,
// Instantiate with the engine's serialization rules, and the host API the tests and the example drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Debug.Log/LogWarning/LogError lines ("Error: ..." / "Warning: ..."); exceptions thrown by game
        // code inside the engine's calls are caught and logged as errors, as the engine does
        public static readonly List<string> Log = new List<string>();

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double Eps = 1e-5;

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Component> pendingWake = new List<Component>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>(PairComparer.Instance);
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly Dictionary<(Type, string), MethodInfo> plainCache = new Dictionary<(Type, string), MethodInfo>();
        static bool inFrame;

        // contacts by reference (destroyed objects compare equal to each other)
        sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public static readonly PairComparer Instance = new PairComparer();
            public bool Equals((Collider, Collider) a, (Collider, Collider) b) =>
                ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2);
            public int GetHashCode((Collider, Collider) p) =>
                RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2);
        }

        sealed class Invocation
        {
            public MonoBehaviour owner; public MethodInfo method; public double due; public float rate;
        }

        // ================= host API =================

        // empties the scene at once (no messages) and resets time, input and every record
        public static void Reset()
        {
            foreach (var g in scene)
            {
                g.destroyed = true;
                foreach (var c in g.comps) c.destroyed = true;
            }
            scene.Clear(); behaviours.Clear(); pendingWake.Clear(); invokes.Clear(); coroutines.Clear();
            destroys.Clear(); contacts.Clear();
            inFrame = false;
            Time.Reset(); Input.Reset(); Resources.Reset(); Screen.Reset(); QualitySettings.Reset(); PlayerPrefs.Reset();
            SceneManager.Requests.Clear();
            Application.QuitRequested = false;
            Log.Clear();
        }

        // one frame: wake what the host added, Start, rigidbodies and trigger contacts, Update, Invoke,
        // coroutines, then the destroys that are due
        public static void Step(float dt = 1f / 60f)
        {
            if (inFrame) throw new InvalidOperationException("EngineHost.Step called inside a frame");
            inFrame = true;
            try
            {
                Time.frames++;
                Time.dt = dt * Time.scale;
                Time.now += Time.dt;
                Input.BeginFrame();

                // what the host built stands for a loaded scene: serialized nulls are filled first
                var pend = pendingWake.ToArray();
                pendingWake.Clear();
                foreach (var c in pend) if (!c.awoken && c is MonoBehaviour) FillNulls(c, 0);
                foreach (var c in pend) Wake(c);

                foreach (var b in behaviours.ToArray())
                    if (Runnable(b) && !b.started) { b.started = true; Call(b, "Start"); }

                // Bodies move and contacts update once per frame with the frame's scaled time
                // here, and not at all when that time is zero; Unity steps physics on a fixed
                // timestep, which can run zero, one or several times in a frame.
                if (Time.dt > 0)
                {
                    // Each non-kinematic body only moves by its velocity times the frame time in
                    // this step; no gravity, drag or solid collision is applied as Unity's physics
                    // would.
                    MoveBodies();
                    UpdateContacts();
                }

                // Only Start and Update are sent in the frame here; FixedUpdate and LateUpdate,
                // which Unity also calls on enabled behaviours, never run.
                foreach (var b in behaviours.ToArray())
                {
                    if (!Runnable(b)) continue;
                    if (!b.started) { b.started = true; Call(b, "Start"); if (!Runnable(b)) continue; }
                    Call(b, "Update");
                }

                RunInvokes();
                RunCoroutines();
                RunDestroys();
            }
            finally
            {
                Input.EndFrame();
                inFrame = false;
            }
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            int n = (int)Math.Round(seconds / dt);
            for (int i = 0; i < n; i++) Step(dt);
        }

        // sets a field (private or declared in a base class) as the inspector would
        public static void Serialize(Object target, string field, object value)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, All | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (f == null) continue;
                f.SetValue(f.IsStatic ? null : target, ConvertTo(value, f.FieldType));
                return;
            }
            throw new ArgumentException(target.GetType().Name + " has no field " + field);
        }

        // takes go (and its children) out of the scene: an asset to Instantiate from
        public static GameObject Prefab(GameObject go)
        {
            var t = go.transform;
            if ((object)t.par != null) { t.par.kids.Remove(t); t.par = null; }
            foreach (var g in Tree(go))
            {
                g.inScene = false;
                foreach (var c in g.comps)
                {
                    if (c is Collider col) DropContacts(col);
                    if (c is MonoBehaviour mb) { StopCoroutines(mb); FillNulls(mb, 0); }
                }
            }
            scene.RemoveAll(g => !g.inScene);
            behaviours.RemoveAll(b => !b.go.inScene);
            pendingWake.RemoveAll(c => !c.go.inScene);
            return go;
        }

        // ================= scene =================

        internal static IEnumerable<GameObject> SceneObjects()
        {
            for (int i = 0; i < scene.Count; i++)
                if (!scene[i].destroyed) yield return scene[i];
        }

        internal static void AddToScene(GameObject go) { go.inScene = true; scene.Add(go); }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var k in go.transform.kids.ToArray())
                foreach (var g in Tree(k.go)) yield return g;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == typeof(Transform) || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: cannot add " + type.Name);
            var c = Create(type);
            c.go = go;
            go.comps.Add(c);
            if (go.inScene)
            {
                if (c is MonoBehaviour mb) behaviours.Add(mb);
                // Outside a frame, Awake and OnEnable of the new component wait for the next Step
                // here; Unity calls them inside AddComponent when the object is active.
                if (go.activeInHierarchy) { if (inFrame) Wake(c); else pendingWake.Add(c); }
            }
            return c;
        }

        // engine-made components: the parameterless constructor (so field initialisers run), or an
        // uninitialised object for a class that has none
        static Component Create(Type type)
        {
            var ctor = type.GetConstructor(All, null, Type.EmptyTypes, null);
            try { constructing = true; if (ctor != null) return (Component)ctor.Invoke(null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            finally { constructing = false; }
            // no parameterless constructor (or it threw): no field initialisers, but enabled like any new component
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            if (c is Behaviour b) b.m_Enabled = true;
            return c;
        }

        // the engine refuses scene lookups from a constructor it runs itself
        static bool constructing;
        internal static void NotInConstructor(string what)
        {
            if (constructing) throw new InvalidOperationException(what + " may not be called from a component's constructor; call it in Awake or Start.");
        }

        static bool Runnable(MonoBehaviour b) => b.Alive && b.awoken && b.m_Enabled && b.go.activeInHierarchy;

        // Awake once, then OnEnable if enabled
        static void Wake(Component c)
        {
            if (!c.Alive || !c.go.inScene || !c.go.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour) Call(c, "Awake");
            }
            if (c is Behaviour b && b.m_Enabled && !c.enableCalled && c.Alive && c.go.activeInHierarchy)
            {
                c.enableCalled = true;
                if (c is MonoBehaviour) Call(c, "OnEnable");
            }
        }

        static void WakeTree(GameObject go)
        {
            foreach (var g in Tree(go))
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.comps.ToArray())
                {
                    // Outside a frame, activating or instantiating a tree leaves Awake and
                    // OnEnable to the next Step here; Unity calls them at once inside SetActive or
                    // Instantiate.
                    if (inFrame) Wake(c); else pendingWake.Add(c);
                }
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfField == value) return;
            bool was = go.activeInHierarchy;
            go.activeSelfField = value;
            ActiveMaybeChanged(go, was);
        }

        internal static void ActiveMaybeChanged(GameObject go, bool was)
        {
            if (!go.inScene) return;
            bool now = go.activeInHierarchy;
            if (now == was) return;
            if (now) { WakeTree(go); return; }
            // deactivated: OnDisable, coroutines stop, contacts end
            foreach (var g in Tree(go))
                foreach (var c in g.comps.ToArray())
                {
                    if (c is Collider col) DropContacts(col);
                    if (c is MonoBehaviour mb) StopCoroutines(mb);
                    if (c.enableCalled)
                    {
                        c.enableCalled = false;
                        if (c is MonoBehaviour) Call(c, "OnDisable");
                    }
                }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.Alive || !b.go.inScene || !b.awoken || !b.go.activeInHierarchy) return;
            if (b.m_Enabled)
            {
                if (inFrame) Wake(b); else pendingWake.Add(b);
            }
            else if (b.enableCalled)
            {
                b.enableCalled = false;
                if (b is MonoBehaviour) Call(b, "OnDisable");
            }
        }

        // ================= destroy =================

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (Object.IsNull(obj)) return;
            destroys.Add((obj, Time.now + Math.Max(0f, t)));
        }

        static void RunDestroys()
        {
            while (true)
            {
                var due = destroys.FindAll(d => d.at <= Time.now + Eps);
                if (due.Count == 0) break;
                destroys.RemoveAll(d => d.at <= Time.now + Eps);
                foreach (var d in due) DestroyNow(d.obj);
            }
            scene.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => !b.Alive);
            coroutines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => !i.owner.Alive);
        }

        static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                var t = go.transform;
                if ((object)t.par != null) { t.par.kids.RemoveAll(x => ReferenceEquals(x, t)); t.par = null; }
                var tree = new List<GameObject>(Tree(go));
                foreach (var g in tree)
                    foreach (var c in g.comps.ToArray()) Ending(c);
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    foreach (var c in g.comps) c.destroyed = true;
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                Ending(c);
                c.go.comps.RemoveAll(x => ReferenceEquals(x, c));
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // a component going away: OnDisable, OnDestroy (if it ever woke), no more coroutines or contacts
        static void Ending(Component c)
        {
            if (c is Collider col) DropContacts(col);
            if (!(c is MonoBehaviour mb)) return;
            StopCoroutines(mb);
            if (c.enableCalled) { c.enableCalled = false; Call(c, "OnDisable"); }
            if (c.awoken && c.go.inScene) Call(c, "OnDestroy");
        }

        // ================= Instantiate =================

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.go;
            if ((object)src == null)
            {
                var copy = original.ShallowCopy();
                copy.objName = original.objName + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, null, map);
            foreach (var kv in map)
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
            // the root keeps the original's local values as its world pose, unless given one
            root.objName = src.objName + "(Clone)";
            // For an original that has a parent, Unity gives the clone the original's world
            // position and rotation; here a child's local values are used as the clone's pose
            // unless a position or rotation is passed.
            if (position.HasValue) root.transform.lp = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            foreach (var g in Tree(root))
            {
                AddToScene(g);
                foreach (var c in g.comps) if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            if (root.activeInHierarchy) WakeTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.objName, false);
            g.tagField = src.tagField;
            g.layer = src.layer;
            g.activeSelfField = src.activeSelfField;
            var st = src.transform; var t = g.transform;
            t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
            if ((object)parent != null) { t.par = parent; parent.kids.Add(t); }
            map[src] = g; map[st] = t;
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var n = Create(c.GetType());
                n.go = g;
                g.comps.Add(n);
                map[c] = n;
            }
            foreach (var k in st.kids) CloneTree(k.go, t, map);
            return g;
        }

        // engine components copy their whole state; game classes copy what the engine serializes
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (engine) f.SetValue(dst, CopyEngineValue(f.GetValue(src), map));
                    else if (IsSerialized(f)) f.SetValue(dst, CopyValue(f.FieldType, f.GetValue(src), map, 0));
                }
            }
        }

        static bool IsEngineType(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

        static object CopyEngineValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return Remap(o, map);
                case Array a:
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e) na.SetValue(Remap(e, map), i);
                    return na;
                case IList l:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(e is Object eo ? Remap(eo, map) : e);
                    return nl;
                case IDictionary d:
                    var nd = (IDictionary)Activator.CreateInstance(v.GetType());
                    foreach (DictionaryEntry e in d) nd[e.Key] = e.Value;
                    return nd;
                default: return v;
            }
        }

        static Object Remap(Object o, Dictionary<Object, Object> map) =>
            (object)o != null && map.TryGetValue(o, out var n) ? n : o;

        // public or [SerializeField], not static, readonly or const, of a type the engine serializes
        static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CanSerialize(f.FieldType, true);

        static bool CanSerialize(Type t, bool collectionAllowed)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && IsEngineType(t)) return true;
            if (t.IsArray) return collectionAllowed && t.GetArrayRank() == 1 && CanSerialize(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return collectionAllowed && CanSerialize(t.GetGenericArguments()[0], false);
            return IsSerializableCustom(t);
        }

        // a [System.Serializable] class or struct of the game (or a stand-in), not the BCL's
        static bool IsSerializableCustom(Type t) =>
            t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters &&
            !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly &&
            !(t.Namespace != null && t.Namespace.StartsWith("System"));

        static object CopyValue(Type ft, object v, Dictionary<Object, Object> map, int depth)
        {
            // value types are copied whole; a null string comes back empty, as in the engine
            if (ft == typeof(string)) return v ?? "";
            if (ft.IsValueType) return v ?? Activator.CreateInstance(ft);
            if (typeof(Object).IsAssignableFrom(ft)) return Remap((Object)v, map);
            if (ft.IsArray)
            {
                var et = ft.GetElementType();
                var src = (Array)v;
                var a = Array.CreateInstance(et, src?.Length ?? 0);   // null comes back empty, as in the engine
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(et, src.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = ft.GetGenericArguments()[0];
                var l = (IList)Activator.CreateInstance(ft);
                if (v != null) foreach (var e in (IList)v) l.Add(CopyValue(et, e, map, depth + 1));
                return l;
            }
            // [Serializable] class: copied member by member as its declared type; a null field comes back
            // as a new instance, as in the engine (up to its depth limit)
            if (depth > 7) return null;
            var n = NewPlain(ft);
            for (var t = ft; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) f.SetValue(n, CopyValue(f.FieldType, f.GetValue(v ?? n), map, depth + 1));
            return n;
        }

        // as after loading: serialized arrays, Lists, strings and [Serializable] classes are never null
        static void FillNulls(object o, int depth)
        {
            for (var t = o.GetType(); t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    var v = f.GetValue(o);
                    var n = Filled(f.FieldType, v, depth);
                    if (!ReferenceEquals(n, v)) f.SetValue(o, n);
                }
        }

        static object Filled(Type ft, object v, int depth)
        {
            if (ft == typeof(string)) return v ?? "";
            if (ft.IsValueType || typeof(Object).IsAssignableFrom(ft)) return v;
            if (ft.IsArray)
            {
                var et = ft.GetElementType();
                var a = (Array)v ?? Array.CreateInstance(et, 0);
                for (int i = 0; i < a.Length; i++) a.SetValue(Filled(et, a.GetValue(i), depth + 1), i);
                return a;
            }
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = ft.GetGenericArguments()[0];
                var l = (IList)v ?? (IList)Activator.CreateInstance(ft);
                for (int i = 0; i < l.Count; i++) l[i] = Filled(et, l[i], depth + 1);
                return l;
            }
            if (depth > 7) return v;
            v ??= NewPlain(ft);
            FillNulls(v, depth + 1);
            return v;
        }

        static object NewPlain(Type t)
        {
            var ctor = t.GetConstructor(All, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static object ConvertTo(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return v is string s ? Enum.Parse(t, s) : Enum.ToObject(t, v);
            foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                if (m.Name == "op_Implicit" && m.ReturnType == t && m.GetParameters()[0].ParameterType.IsInstanceOfType(v))
                    return m.Invoke(null, new[] { v });
            if (t.IsArray && v is Array a)
            {
                var et = t.GetElementType();
                var r = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(ConvertTo(a.GetValue(i), et), i);
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && v is IEnumerable en)
            {
                var et = t.GetGenericArguments()[0];
                var l = (IList)Activator.CreateInstance(t);
                foreach (var e in en) l.Add(ConvertTo(e, et));
                return l;
            }
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
                return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            throw new ArgumentException("cannot set a " + t.Name + " from a " + v.GetType().Name);
        }

        // ================= messages =================

        // the methods of that name in the most-derived game class that declares one (private too)
        static MethodInfo[] FindMethods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            found = Array.Empty<MethodInfo>();
            for (var t = type; t != null && !IsEngineType(t); t = t.BaseType)
            {
                var ms = Array.FindAll(t.GetMethods(All | BindingFlags.DeclaredOnly), m => m.Name == name && !m.IsGenericMethodDefinition);
                if (ms.Length > 0) { found = ms; break; }
            }
            return methodCache[(type, name)] = found;
        }

        // a lifecycle message without argument
        static void Call(Component c, string name)
        {
            var key = (c.GetType(), name);
            if (!plainCache.TryGetValue(key, out var m))
                plainCache[key] = m = Array.Find(FindMethods(c.GetType(), name), x => x.GetParameters().Length == 0);
            if (m != null) Invoke(c, m, null);
        }

        static void Invoke(Component c, MethodInfo m, object[] args)
        {
            try
            {
                // A message of any name that returns an IEnumerator starts as a coroutine here,
                // Awake and Update included; Unity runs Start and event messages that way but logs
                // an error for an Awake or Update written as a coroutine.
                var r = m.Invoke(c, args);
                // a message written as a coroutine runs as one
                if (r is IEnumerator e && c is MonoBehaviour mb && mb.go.activeInHierarchy) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        static void LogException(Exception e) =>
            Log.Add("Error: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        // one method per MonoBehaviour of the object, the most-derived first; a method without parameters
        // also takes a call that carries an argument
        internal static void SendMessage(GameObject go, string name, object value, bool hasArg, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in go.comps.ToArray())
            {
                // The object's active state is not checked, so a message sent to an inactive
                // object still reaches its behaviours here, where Unity sends messages to active
                // objects only.
                if (!(c is MonoBehaviour) || !c.Alive) continue;
                var ms = FindMethods(c.GetType(), name);
                if (ms.Length == 0) continue;
                received = true;
                MethodInfo one = null, none = null;
                foreach (var m in ms)
                {
                    var ps = m.GetParameters();
                    if (ps.Length == 0) none = m;
                    else if (ps.Length == 1 && hasArg && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) one = m;
                }
                if (one != null) Invoke(c, one, new[] { value });
                else if (none != null) Invoke(c, none, null);
                else Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name +
                    (hasArg ? "\nCalling function " + name + " with the wrong argument type" : "\nCalling function " + name + " with no parameters but the function requires 1."));
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ================= Invoke =================

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            if (rate >= 0 && rate <= 0.00001f) throw new ArgumentException("Invoke repeat rate has to be larger than 0.00001F");
            MethodInfo target = null;
            foreach (var m in FindMethods(mb.GetType(), name)) if (m.GetParameters().Length == 0) target = m;
            if (target == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { owner = mb, method = target, due = Time.now + Math.Max(0f, time), rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name) =>
            invokes.RemoveAll(inv => inv.owner == mb && inv.method.Name == name);

        // scaled time; a repeating invoke fires at most once a frame and keeps its schedule
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (!inv.owner.Alive) { invokes.Remove(inv); continue; }
                if (inv.due > Time.now + Eps) continue;
                if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                Invoke(inv.owner, inv.method, null);
            }
        }

        // ================= coroutines =================

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb };
            co.stack.Push(routine);
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co != null) co.done = true;
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var co in coroutines) if (co.owner == (object)mb) co.done = true;
        }

        // runs to the next yield: null waits a frame, WaitForSeconds scaled time (at least a frame),
        // a nested IEnumerator runs inside, a Coroutine is waited for
        static void Resume(Coroutine co)
        {
            co.waitFor = null;
            while (co.stack.Count > 0 && !co.done)
            {
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { LogException(ex); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.resumeFrame = Time.frames + 1;
                // Any other yielded value, such as a number, a WaitUntil or a WaitForEndOfFrame,
                // waits one frame here; Unity waits on the predicate of a WaitUntil and resumes a
                // WaitForEndOfFrame late in the same frame.
                co.resumeAt = y is WaitForSeconds w ? Time.now + Math.Max(0f, w.seconds) : Time.now;
                if (y is Coroutine other) co.waitFor = other;
                return;
            }
            co.done = true;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner.Alive) { co.done = true; continue; }
                if (Time.frames < co.resumeFrame || Time.now + Eps < co.resumeAt) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                Resume(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ================= physics =================

        static void MoveBodies()
        {
            foreach (var g in scene.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.comps)
                    if (c is Rigidbody rb && !rb.isKinematic && !rb.destroyed)
                        g.transform.position += rb.velocity * Time.deltaTime;
            }
        }

        internal static List<Collider> LiveColliders()
        {
            var list = new List<Collider>();
            foreach (var g in scene)
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (var c in g.comps) if (c is Collider col && col.m_Enabled && !col.destroyed) list.Add(col);
            }
            return list;
        }

        static bool Live(Collider c) => c.Alive && c.m_Enabled && c.go.inScene && c.go.activeInHierarchy;

        // enabled colliders whose spheres overlap get OnTriggerEnter once and OnTriggerExit when they part;
        // colliders of the same object or the same rigidbody never touch
        static void UpdateContacts()
        {
            // Any two overlapping colliders get trigger messages here, with no check for a trigger
            // flag or a rigidbody, and no OnCollision message is ever sent; in Unity a trigger
            // message needs at least one trigger collider and a rigidbody on one side.
            var cols = LiveColliders();
            var bodies = cols.ConvertAll(c => c.attachedRigidbody);
            var pos = cols.ConvertAll(c => c.transform.position);
            var now = new HashSet<(Collider, Collider)>(PairComparer.Instance);
            var enters = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.go == (object)b.go) continue;
                    if ((object)bodies[i] != null && bodies[i] == (object)bodies[j]) continue;
                    // The radius alone, around each object's position, makes the shape tested
                    // here: the object's scale and any collider offset are ignored, while Unity
                    // scales and places colliders with their transform.
                    float r = a.radius + b.radius;
                    var d = pos[i] - pos[j];
                    if (d.sqrMagnitude > r * r) continue;
                    var key = Key(a, b);
                    now.Add(key);
                    if (contacts.Add(key)) enters.Add(key);
                }
            // OnTriggerStay, which Unity sends every physics step while a pair overlaps, is never
            // sent here; a pair gets only its enter and its exit.
            var exits = new List<(Collider, Collider)>();
            foreach (var key in contacts) if (!now.Contains(key)) exits.Add(key);
            foreach (var key in exits)
            {
                contacts.Remove(key);
                Trigger("OnTriggerExit", key.Item1, key.Item2);
            }
            foreach (var key in enters)
                if (contacts.Contains(key)) Trigger("OnTriggerEnter", key.Item1, key.Item2);
        }

        static (Collider, Collider) Key(Collider a, Collider b) =>
            RuntimeHelpers.GetHashCode(a) <= RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);

        static void Trigger(string msg, Collider a, Collider b)
        {
            if (Live(a) && Live(b)) SendTrigger(a.go, msg, b);
            if (Live(a) && Live(b)) SendTrigger(b.go, msg, a);
        }

        // trigger messages reach disabled behaviours too, as in the engine
        static void SendTrigger(GameObject go, string name, Collider other)
        {
            foreach (var c in go.comps.ToArray())
            {
                if (!(c is MonoBehaviour) || !c.Alive || !c.awoken) continue;
                foreach (var m in FindMethods(c.GetType(), name))
                {
                    var ps = m.GetParameters();
                    if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collider))) { Invoke(c, m, new object[] { other }); break; }
                    if (ps.Length == 0) { Invoke(c, m, null); break; }
                }
            }
        }

        // contacts of a collider that is disabled, deactivated or destroyed end without OnTriggerExit;
        // enabling it again makes new contacts
        internal static void DropContacts(Collider c)
        {
            if (contacts.Count == 0) return;
            var gone = new List<(Collider, Collider)>();
            foreach (var k in contacts) if (k.Item1 == (object)c || k.Item2 == (object)c) gone.Add(k);
            foreach (var k in gone) contacts.Remove(k);
        }
    }
}
