// Stand-in for the Unity engine's player loop: Host (the one non-Unity entry: Step and Reset) and Time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host drives frames: Host.Step(dt) advances Time, then runs Start (once, for new behaviours), the trigger
    /// contacts (Contacts.cs), Update, the tickers (tweens, video players), coroutines, LateUpdate, and at last the
    /// pending Destroy calls.
    /// Host.Reset() drops every scene object and pending work and zeroes Time.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        /// <summary>Per-frame work registered by the stand-in (tweens, video players): return false when finished.</summary>
        internal static readonly List<Func<float, bool>> Tickers = new List<Func<float, bool>>();

        public static void Step(float deltaTime)
        {
            Time.frameCount++;
            Time.time += deltaTime;
            Time.deltaTime = deltaTime;
            // Time.realtimeSinceStartup moves forward only by each stepped deltaTime. Unity's
            // follows wall-clock time.
            Time.realtimeSinceStartup += deltaTime;
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; b.Send("Start"); }
            Contacts.Step();
            foreach (MonoBehaviour b in all)
                if (b.started && b.isActiveAndEnabled) b.Send("Update");
            foreach (Func<float, bool> tick in Tickers.ToArray())
                if (!tick(deltaTime)) Tickers.Remove(tick);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !Object.Alive(c.owner) || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (c.lastFrame == Time.frameCount || (c.waitFor != null && !c.waitFor.done) || Time.time < c.waitUntil) continue;
                if (!c.Advance()) coroutines.Remove(c);
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) b.Send("LateUpdate");
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time) { destroys.Remove(d); if (Object.Alive(d.obj)) DestroyNow(d.obj); }
            Input.EndFrame();
        }

        public static void Reset()
        {
            foreach (GameObject go in Scene.ToArray()) MarkDestroyed(go);
            Scene.Clear(); coroutines.Clear(); destroys.Clear(); Tickers.Clear(); Contacts.Reset();
            Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0; Time.frameCount = 0;
            Input.Reset();
            Resources.ClearCache();
            Application.platform = Application.DefaultPlatform;
            GameObject.loading = GameObject.buildingPrefab = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in Scene.ToArray())
                foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (owner.gameObject is null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = name };
            c.stack.Push(routine);
            if (c.Advance()) coroutines.Add(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && match(c)) { c.done = true; coroutines.Remove(c); }
        }

        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.Deactivate();
                SendDestroy(go);
                go.transform.SetParent(null, false);
                MarkDestroyed(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Stop(mb, _ => true);
                    if (mb.awoken && mb.isActiveAndEnabled) mb.Send("OnDisable");
                    if (mb.awoken) mb.Send("OnDestroy");
                }
                c.gameObject?.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void SendDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken) mb.Send("OnDestroy");
            foreach (Transform child in go.transform.children.ToArray()) SendDestroy(child.gameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            foreach (Component c in go.components) { c.destroyed = true; if (c is MonoBehaviour mb) Stop(mb, _ => true); }
            go.destroyed = true;
            Scene.Remove(go);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
