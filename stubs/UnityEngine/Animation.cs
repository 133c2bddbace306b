// Stand-in for the Unity engine: legacy Animation (AnimationState, AnimationClip, WrapMode) and Animator's state info.
// Nothing is posed: a clip is a name and a length, a state keeps its speed, time, wrap mode and whether it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class AnimationClip : Object
    {
        /// <summary>Seconds; a clip that no view gives a length lasts 1 s.</summary>
        public float length = 1f;
        public WrapMode wrapMode;
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; }
        public AnimationClip clip { get; }
        public string name => clip.name;
        public bool enabled;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public float length => clip.length;
        public float normalizedTime => length > 0 ? time / length : 0;
    }

    /// <summary>
    /// Legacy animation: clips by name (clip and the view's m_Animations). Play makes one state play from the time it
    /// has (0 once stopped or ended); its time advances by speed on the host's frames, and a clip that does not loop,
    /// ping-pong or clamp forever stops at its length (time back to 0), when the clip PlayQueued asked for next starts.
    /// </summary>
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip;
        [SerializeField] AnimationClip[] m_Animations = new AnimationClip[0];
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (name == null) return null;
                if (states.TryGetValue(name, out AnimationState s)) return s;
                AnimationClip c = GetClip(name);
                return c == null ? null : states[name] = new AnimationState(c) { wrapMode = c.wrapMode == WrapMode.Default ? wrapMode : c.wrapMode };
            }
        }
        public AnimationClip GetClip(string name)
        {
            foreach (AnimationClip c in m_Animations) if (c != null && c.name == name) return c;
            return clip != null && clip.name == name ? clip : null;
        }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) => states.TryGetValue(name ?? "", out AnimationState s) && s.enabled;
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            float time = s.time;
            StopStates();
            s.enabled = true;
            s.time = time;
            if (!ticking) { ticking = true; Host.Tickers.Add(Advance); }
            return true;
        }
        [System.NonSerialized] bool ticking;
        readonly Queue<string> queued = new Queue<string>();
        bool Advance(float dt)
        {
            if (!Alive(this)) return false;
            if (!isActiveAndEnabled) return true;
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                bool holds = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || s.wrapMode == WrapMode.ClampForever;
                if (!holds && s.time >= s.length) { s.enabled = false; s.time = 0; }
            }
            if (!isPlaying && queued.Count > 0) Play(queued.Dequeue());
            return true;
        }
        /// <summary>Plays the clip once the playing ones have stopped (at once when none plays).</summary>
        public AnimationState PlayQueued(string animation)
        {
            AnimationState s = this[animation];
            if (s != null && !isPlaying) Play(animation);
            else if (s != null) queued.Enqueue(animation);
            return s;
        }
        public void Stop() { queued.Clear(); StopStates(); }
        void StopStates() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
        public void Sample() { }
    }

    public struct AnimatorStateInfo
    {
        internal string name, tag;
        public bool IsName(string name) => this.name == name;
        public bool IsTag(string tag) => this.tag == tag;
    }
}
