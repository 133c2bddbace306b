// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (lifecycle messages found by reflection, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] GameObject m_GameObject;
        [NonSerialized] internal bool awoken;
        public GameObject gameObject { get => m_GameObject; internal set => m_GameObject = value; }
        public Transform transform => m_GameObject?.transform;
        public T GetComponent<T>() => m_GameObject is null ? default : m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject is null ? new T[0] : m_GameObject.GetComponents<T>();
        public Component GetComponent(Type type) => m_GameObject?.GetComponent(type);
        public T GetComponentInParent<T>() => m_GameObject is null ? default : m_GameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() => m_GameObject is null ? default : m_GameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject is null ? new T[0] : m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public string tag => m_GameObject?.tag;
        public bool CompareTag(string tag) => m_GameObject is not null && m_GameObject.CompareTag(tag);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => m_GameObject?.SendMessageUpwards(methodName, value, options);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => m_GameObject?.SendMessage(methodName, value, options);
        /// <summary>Called when the component first becomes (or is added) active in the hierarchy.</summary>
        internal virtual void Wake() { awoken = true; }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        /// <summary>As Unity: turning an awoken behaviour on or off in an active object sends OnEnable / OnDisable.</summary>
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (value == m_Enabled) return;
                m_Enabled = value;
                if (awoken && this is MonoBehaviour mb && gameObject is not null && gameObject.activeInHierarchy) mb.Send(value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool isActiveAndEnabled => Alive(this) && m_Enabled && gameObject is not null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal override void Wake()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (Alive(this) && enabled && gameObject.activeInHierarchy) Send("OnEnable");
        }

        internal static MethodInfo Find(Type type, string name, int args)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
                return methods[(type, name, args)] = m;
            }
        }

        /// <summary>Calls a message method (public or private) if the type has one; exceptions surface to the host.</summary>
        internal bool Send(string name, object arg = null, bool hasArg = false)
        {
            MethodInfo m = hasArg ? Find(GetType(), name, 1) : null;
            object[] args = m != null ? new[] { arg } : null;
            m ??= Find(GetType(), name, 0);
            if (m == null) return false;
            // Here an exception reaches the caller; Unity logs an exception thrown in a message
            // method and carries on.
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Find(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Host.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Find(GetType(), methodName, 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Host.Start(this, (IEnumerator)m.Invoke(this, new[] { value }), methodName);
        }
        /// <summary>Calls the named method after time seconds (on the frame that reaches it), while this behaviour lives and unless cancelled.</summary>
        public void Invoke(string methodName, float time)
        {
            float at = Time.time + time;
            int cancels = Cancels(methodName);
            // A missing method is skipped silently here; Unity logs that it couldn't be called.
            Host.Tickers.Add(dt => { if (Time.time < at) return true; if (Alive(this) && Cancels(methodName) == cancels) Send(methodName); return false; });
        }
        [NonSerialized] Dictionary<string, int> m_Cancels;
        int Cancels(string methodName) => m_Cancels != null && m_Cancels.TryGetValue(methodName, out int n) ? n : 0;
        public void CancelInvoke(string methodName) => (m_Cancels ??= new Dictionary<string, int>())[methodName] = Cancels(methodName) + 1;
        public void StopCoroutine(string methodName) => Host.Stop(this, c => c.methodName == methodName);
        public void StopAllCoroutines() => Host.Stop(this, c => true);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float waitUntil;
        internal Coroutine waitFor;
        internal int lastFrame = -1;
        internal bool done;

        /// <summary>Runs the routine until its next yield; false when it has ended.</summary>
        internal bool Advance()
        {
            lastFrame = Time.frameCount;
            waitFor = null;
            while (stack.Count > 0)
            {
                if (done) return false;
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                else if (y is Coroutine c) waitFor = c;
                return true;
            }
            done = true;
            return false;
        }
    }
}
