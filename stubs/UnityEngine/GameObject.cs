// Stand-in for the Unity engine: GameObject, its component list, activation and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfField = true;
        [NonSerialized] internal readonly bool inScene;
        [NonSerialized] readonly Transform m_Transform;
        /// <summary>Set while Resources builds a prefab: new objects are then templates outside the scene.</summary>
        [ThreadStatic] internal static bool buildingPrefab;
        /// <summary>Set while a tree is copied or built: no Awake/OnEnable until it is complete.</summary>
        [ThreadStatic] internal static bool loading;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            inScene = !buildingPrefab;
            m_Transform = new Transform { gameObject = this };
            components.Add(m_Transform);
            if (inScene) Host.Scene.Add(this);
        }

        public Transform transform => m_Transform;
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) => this.tag == tag;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => inScene && !destroyed && activeSelfField && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (!was && activeInHierarchy) Activate();
            else if (was && !activeInHierarchy) Deactivate();
        }

        /// <summary>Runs Awake (first time) and OnEnable down the active part of the tree.</summary>
        internal void Activate()
        {
            if (loading || !activeInHierarchy) return;
            foreach (Component c in components.ToArray()) c.Wake();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            if (loading) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); if (mb.awoken && mb.enabled) mb.Send("OnDisable"); }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Deactivate();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type is null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: not a component type: " + type);
            if (type == typeof(Transform)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            InitSerializable(c, 0);
            components.Add(c);
            if (!loading && activeInHierarchy) c.Wake();
            return c;
        }

        // What Unity's loader does: new instances for null [Serializable] classes, empty lists and arrays.
        internal static void InitSerializable(object o, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Fields(o.GetType()))
            {
                if (f.IsStatic || f.IsInitOnly || Object.Skip(f) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                if (f.GetValue(o) is not null) continue;
                Type t = f.FieldType;
                if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
                else if (t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                         && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    object v = Activator.CreateInstance(t);
                    InitSerializable(v, depth + 1);
                    f.SetValue(o, v);
                }
            }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && Alive(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t && Alive(c)) list.Add(t);
            return list.ToArray();
        }

        /// <summary>
        /// Parents are searched whether active or not in this stub, unlike Unity, which by default
        /// returns components only from active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components) if (c is T r && Alive(c)) return r;
            return default;
        }
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }
        /// <summary>This object's and its descendants' components, depth first; inactive objects only when asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
        }

        /// <summary>An active object by name, or by a path of names ("A/B"; a leading '/' asks for a root).</summary>
        public static GameObject Find(string name)
        {
            bool root = name.StartsWith("/");
            string[] p = name.TrimStart('/').Split('/', 2);
            foreach (GameObject go in Host.Scene.ToArray())
            {
                if (!go.activeInHierarchy || go.name != p[0] || (root && go.transform.parent != null)) continue;
                GameObject found = p.Length == 1 ? go : go.transform.Find(p[1])?.gameObject;
                if (found is not null && found.activeInHierarchy) return found;
            }
            return null;
        }

        /// <summary>To every script of this object (disabled ones too, as Unity); an inactive object takes no message.</summary>
        internal bool Receive(string methodName, object value)
        {
            bool received = false;
            if (!activeInHierarchy) return false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && Alive(mb)) received |= mb.Send(methodName, value, true);
            return received;
        }

        /// <summary>Calls the method on this object's scripts and on every parent's.</summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent) received |= t.gameObject.Receive(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
