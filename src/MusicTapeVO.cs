/*
 * Looks up a placed tape's Model renderer and its Effect, StartPoint and EndPoint children once,
 * so callers reuse them instead of searching again.
 */
using UnityEngine;

/// <summary>
/// 地图放置的长条乐谱
/// </summary>
public class MusicTapeVO
{
    public Transform trans;

    /// <summary>
    /// 主乐谱
    /// </summary>
    public Renderer renderer;

    public Transform effect;

    public Transform start;
    public Transform end;

    public MusicTapeVO(Transform tr)
    {
        trans = tr;
        renderer = trans.Find("Model").GetComponent<Renderer>();
        effect = trans.Find("Effect");
        start = trans.Find("StartPoint");
        end = trans.Find("EndPoint");
    }
}
