// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and behaviours.
// A plain stand-in that lets the project's code run: no scene files, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int nextId;
        readonly int _id = System.Threading.Interlocked.Increment(ref nextId);
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return _id; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : (o == null && !this); }
        public override int GetHashCode() { return _id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0f) Engine.Later(t, () => DestroyImmediate(obj));
            else Engine.Later(0f, () => DestroyImmediate(obj));
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, so any object is destroyed; Unity refuses
        /// to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!obj) return;
            obj.OnDestroyObject();
        }
        internal virtual void OnDestroyObject() { destroyed = true; }
        /// <summary>
        /// Does nothing in this stub; Unity keeps the target alive when a new scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        /// <summary>
        /// worldPositionStays is ignored. The clone always gets the original's local position,
        /// rotation and scale under the new parent, which Unity does only when the flag is false;
        /// when it is true, Unity keeps the world pose.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T o = (T)Clone(original, null);
            Transform t = o is GameObject g ? g.transform : o is Component c ? c.transform : null;
            // Position and rotation are set only after CloneTree has sent Awake and OnEnable, so
            // those callbacks see the original's pose. Unity applies the given pose before Awake
            // runs.
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent); }

        static Object Clone(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return GameObject.CloneTree(go, parent);
            if (original is Component c) return GameObject.CloneTree(c.gameObject, parent).GetComponent(c.GetType());
            if (original is Material m) return new Material(m) { name = original.name + "(Clone)" };
            Object copy = (Object)MemberwiseCloneOf(original);
            copy.name = original.name + "(Clone)";
            return copy;
        }
        static object MemberwiseCloneOf(Object o)
        {
            Object copy = (Object)Activator.CreateInstance(o.GetType(), true);
            CopyFields(o, copy, typeof(Object), new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
            return copy;
        }

        /// <summary>A reference into the copied tree points at its copy; lists, arrays and serializable structs and classes are copied with their references remapped.</summary>
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            Type t = v.GetType();
            if (v is IList list && !(v is Array) && t.IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object e in list) l.Add(Remap(e, map));
                return l;
            }
            if (v is Array arr)
            {
                Array a = (Array)arr.Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            if (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.IsSerializable && t.Namespace != "UnityEngine")
            {
                object box = Activator.CreateInstance(t);
                CopyFields(v, box, null, map);
                return box;
            }
            if (t.IsClass && !(v is Object) && !(v is string) && !(v is Delegate) && SerializableClass(t))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                map[v] = copy;
                CopyFields(v, copy, null, map);
                return copy;
            }
            return v;
        }
        static bool SerializableClass(Type t)
        {
            for (; t != null && t.Namespace?.StartsWith("System") != true; t = t.BaseType) if (t.IsSerializable) return true;
            return false;
        }

        /// <summary>Copies the fields declared below <paramref name="stop"/>, remapping references through <paramref name="map"/>.</summary>
        internal static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != stop; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    if (map != null) v = Remap(v, map);
                    f.SetValue(to, v);
                }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.Live())
                if (g.activeInHierarchy) { T c = g.GetComponent(typeof(T)) as T; if (c) return c; }
            return null;
        }
        /// <summary>
        /// Only components on active game objects are searched, so
        /// FindObjectsOfType&lt;GameObject&gt;() gives an empty array here, while Unity returns the
        /// active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> r = new List<T>();
            foreach (GameObject g in Engine.Live())
                if (g.activeInHierarchy) foreach (Component c in g.components) if (c is T t && c) r.Add(t);
            return r.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform _transform;
        bool _active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = new Transform();
            _transform.Attach(this);
            this.components.Add(_transform);
            Engine.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        /// <summary>
        /// This stub accepts any string as a tag; Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && _active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            List<Behaviour> before = EnabledBehavioursInTree(value);
            _active = value;
            foreach (Behaviour b in before)
            {
                if (value) b.Activate(); else b.SendDisable();
            }
        }
        List<Behaviour> EnabledBehavioursInTree(bool activating)
        {
            // Behaviours whose effective state changes with this object's activity.
            List<Behaviour> r = new List<Behaviour>();
            bool parentActive = _transform.parent == null || _transform.parent.gameObject.activeInHierarchy;
            if (!parentActive) return r;
            Collect(this, r);
            return r;
        }
        internal void ParentActivityChanged(bool active)
        {
            if (!_active) return;
            List<Behaviour> r = new List<Behaviour>();
            Collect(this, r);
            foreach (Behaviour b in r) { if (active) b.Activate(); else b.SendDisable(); }
        }
        static void Collect(GameObject g, List<Behaviour> r)
        {
            foreach (Component c in g.components.ToArray()) if (c is Behaviour b && b.enabled) r.Add(b);
            foreach (Transform child in g._transform.children.ToArray()) if (child.gameObject._active) Collect(child.gameObject, r);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return _transform;
            // Required components are added first, as the engine does.
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            // Only the first type named by each RequireComponent was added above; Unity also adds
            // the second and third types that the attribute names.
            Component c = (Component)Activator.CreateInstance(type, true);
            Serialized(c);
            c.Attach(this);
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        // As the engine's serializer does, serialized fields of [Serializable] classes, arrays and lists start non-null.
        static void Serialized(object o)
        {
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type t = f.FieldType;
                if (f.GetValue(o) != null || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsNotSerialized || typeof(Object).IsAssignableFrom(t)) continue;
                if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsSerializable && t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(o, Activator.CreateInstance(t));
            }
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { List<T> r = new List<T>(); foreach (Component c in components) if (c is T t && !c.destroyed) r.Add(t); return r.ToArray(); }
        public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public Component GetComponentInChildren(Type type)
        {
            foreach (Component c in ComponentsInChildren(false)) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> r = new List<T>();
            foreach (Component c in ComponentsInChildren(includeInactive)) if (c is T t) r.Add(t);
            return r.ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> r = new List<Component>();
            foreach (Component c in ComponentsInChildren(includeInactive)) if (type.IsInstanceOfType(c)) r.Add(c);
            return r.ToArray();
        }
        IEnumerable<Component> ComponentsInChildren(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (Component c in components.ToArray()) if (!c.destroyed) yield return c;
            foreach (Transform child in _transform.children.ToArray())
                foreach (Component c in child.gameObject.ComponentsInChildren(includeInactive)) yield return c;
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null && !(c is Object o && !o)) return c; }
            return default(T);
        }
        public T[] GetComponentsInParent<T>()
        {
            List<T> r = new List<T>();
            // This stub collects from every parent whatever its activity; Unity skips inactive
            // game objects unless includeInactive is set.
            for (Transform t = _transform; t != null; t = t.parent) r.AddRange(t.gameObject.GetComponents<T>());
            return r.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, value);
                if (m == null) continue;
                found = true;
                ParameterInfo[] ps = m.GetParameters();
                m.Invoke(c, ps.Length == 0 ? null : new object[] { value });
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // Every level of the tree sends with DontRequireReceiver, so this stub logs no error
            // when nothing in the tree receives the message; Unity logs one under RequireReceiver.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in _transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, options);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.Live())
            {
                if (!g.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    string path = name.TrimStart('/');
                    if (g._transform.parent == null)
                    {
                        int slash = path.IndexOf('/');
                        if (path.Substring(0, slash) == g.name) { Transform t = g._transform.Find(path.Substring(slash + 1)); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
                    }
                }
                else if (g.name == name) return g;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.Live()) if (g.activeInHierarchy && g.tag == tag) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject g in Engine.Live()) if (g.activeInHierarchy && g.tag == tag) r.Add(g);
            return r.ToArray();
        }
        /// <summary>
        /// This stub makes a bare game object named after the type; Unity also adds a mesh filter,
        /// a mesh renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }

        internal override void OnDestroyObject()
        {
            if (destroyed) return;
            foreach (Transform child in _transform.children.ToArray()) child.gameObject.OnDestroyObject();
            bool wasActive = activeInHierarchy;
            foreach (Component c in components.ToArray())
            {
                if (c is Behaviour b && wasActive && b.enabled && b.awoken) b.SendDisable();
                if (c is MonoBehaviour mb && mb.awoken) Engine.Message(mb, "OnDestroy");
                c.destroyed = true;
            }
            if (_transform.parent != null) _transform.parent.children.Remove(_transform);
            destroyed = true;
            Engine.Unregister(this);
        }

        internal static GameObject CloneTree(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = Shell(original, map);
            root.name = original.name + "(Clone)";
            Fill(original, map);
            if (parent != null) root._transform.SetParent(parent, false);
            root._transform.localPosition = original._transform.localPosition;
            root._transform.localRotation = original._transform.localRotation;
            root._transform.localScale = original._transform.localScale;
            if (root.activeInHierarchy) root.ActivateTree();
            return root;
        }
        static GameObject Shell(GameObject o, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(o.name);
            g._active = o._active; g.layer = o.layer; g.tag = o.tag;
            map[o] = g; map[o._transform] = g._transform;
            foreach (Component c in o.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.Attach(g);
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in o._transform.children)
            {
                GameObject cg = Shell(child.gameObject, map);
                cg._transform.SetParent(g._transform, false);
            }
            return g;
        }
        static void Fill(GameObject o, Dictionary<object, object> map)
        {
            GameObject g = (GameObject)map[o];
            g._transform.localPosition = o._transform.localPosition;
            g._transform.localRotation = o._transform.localRotation;
            g._transform.localScale = o._transform.localScale;
            foreach (Component c in o.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)map[c];
                CopyFields(c, n, typeof(Component), map);
                if (n is Animation anim) anim.OwnStates();
                if (c is Behaviour b) ((Behaviour)n).enabledField = b.enabledField;
                n.awoken = false;
                n.started = false;
            }
            foreach (Transform child in o._transform.children) Fill(child.gameObject, map);
        }
        void ActivateTree()
        {
            foreach (Component c in components.ToArray()) if (c is Behaviour b && b.enabled) b.Activate();
            foreach (Transform child in _transform.children.ToArray()) if (child.gameObject._active) child.gameObject.ActivateTree();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public class Component : Object
    {
        GameObject _gameObject;
        internal bool awoken, started;
        internal void Attach(GameObject g) { _gameObject = g; }

        public GameObject gameObject { get { return _gameObject; } }
        public Transform transform { get { return _gameObject?.transform; } }
        public override string name { get { return _gameObject != null ? _gameObject.name : base.name; } set { if (_gameObject != null) _gameObject.name = value; else base.name = value; } }
        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
        public bool CompareTag(string t) { return _gameObject.tag == t; }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return _gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return _gameObject.GetComponentsInParent<T>(); }
        public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value = null) { _gameObject.BroadcastMessage(methodName, value); }

        internal override void OnDestroyObject()
        {
            if (destroyed) return;
            // Destroying a Transform here destroys its whole game object; Unity refuses this and
            // logs an error.
            if (this is Transform) { _gameObject.OnDestroyObject(); return; }
            if (this is Behaviour b && b.isActiveAndEnabled && b.awoken) b.SendDisable();
            if (this is MonoBehaviour && awoken) Engine.Message(this, "OnDestroy");
            destroyed = true;
            _gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObject == null || !gameObject.activeInHierarchy) return;
                if (value) Activate(); else SendDisable(false);
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && gameObject != null && gameObject.activeInHierarchy; } }

        /// <summary>Per-frame work of engine components (animation, particles), run by the frame loop.</summary>
        internal virtual void EngineUpdate() { }

        internal void Activate()
        {
            if (!awoken) { awoken = true; Engine.Message(this, "Awake"); }
            if (destroyed || !enabledField || !gameObject.activeInHierarchy) return;
            Engine.Message(this, "OnEnable");
        }
        internal void SendDisable(bool stopCoroutines = true)
        {
            if (awoken) Engine.Message(this, "OnDisable");
            if (stopCoroutines && this is MonoBehaviour mb) mb.StopAllCoroutines();
        }
    }
}
