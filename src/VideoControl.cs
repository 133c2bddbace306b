/*
 * Plays a video clip loaded from Resources on this object's VideoPlayer and routes its audio to
 * the object's AudioSources. When the clip ends, reports an error or fails to load, it logs the
 * reason and calls the callback from the latest Play.
 */
using UnityEngine;
using UnityEngine.Video;
using UTools;
using System;

public class VideoControl : MonoBehaviour
{
    VideoPlayer video;
    Action callback;
    string resPath;
    public void Play(string resPath, Action callback)
    {
        // The callback and path are overwritten on every Play, so the handlers always report to
        // the most recent caller.
        this.callback = callback;
        this.resPath = resPath;
        // The handlers are added on the first Play only, so each end calls back once.
        if (video == null) {
        video = this.gameObject.GetComponent<VideoPlayer>();
        video.errorReceived += delegate (VideoPlayer vp, string msg) { 
            VideoEnd(VideoEndType.ERROR); 
        };
        video.loopPointReached += delegate (VideoPlayer vp) {
            VideoEnd(VideoEndType.END);
        };
        }
        video.playOnAwake = false;
        var clip = Resources.Load<VideoClip>(resPath);
        if (clip == null)
        {
            // A path with no clip calls back at once with the CLIP reason, and nothing is played.
            VideoEnd(VideoEndType.CLIP);
        }
        else
        {
            video.clip = clip;
            video.audioOutputMode = VideoAudioOutputMode.AudioSource;
            var audios = GetComponents<AudioSource>();
            for (int i = 0; i < audios.Length; i++)
            {
                // Audio track i goes to the i-th AudioSource on this object.
                video.SetTargetAudioSource((ushort)i, audios[i]);
            }
            video.Play();
        }
    }

    void VideoEnd(VideoEndType endType)
    {
        DortanorLog.Log("视频结束", endType, resPath);
        if (callback != null) callback();
    }
}
