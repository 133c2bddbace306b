// Stand-in for the Unity engine's video (UnityEngine.Video): VideoPlayer and VideoClip; nothing is decoded.
//
// Rule: Play() starts playing; on each later frame the player advances by the frame's deltaTime. Play with no clip
// raises errorReceived on the next frame (and stops). Play with a clip raises loopPointReached once the clip's
// length has passed: a placeholder clip has length 0, so it "ends" on the next frame. playOnAwake with a clip
// plays when the component wakes.
using System;

namespace UnityEngine.Video
{
    public enum VideoAudioOutputMode { AudioSource, Direct }

    public sealed class VideoClip : Object
    {
        public double length;
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;

        public VideoClip clip;
        public bool playOnAwake = true;
        public VideoAudioOutputMode audioOutputMode = VideoAudioOutputMode.Direct;
        [NonSerialized] AudioSource target;
        [NonSerialized] double played;
        public bool isPlaying { get; private set; }

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) => target = source;

        public void Play()
        {
            if (isPlaying) return;
            isPlaying = true;
            played = 0;
            Host.Tickers.Add(Tick);
        }

        bool Tick(float dt)
        {
            if (!isPlaying || !Alive(this)) return false;
            if (clip is null || !Alive(clip)) { isPlaying = false; errorReceived?.Invoke(this, "VideoPlayer has no clip to play"); return false; }
            played += dt;
            if (played < clip.length) return true;
            isPlaying = false;
            loopPointReached?.Invoke(this);
            return false;
        }

        internal override void Wake()
        {
            base.Wake();
            if (playOnAwake && clip is not null) Play();
        }
    }
}
