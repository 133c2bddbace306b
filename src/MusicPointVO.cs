/*
 * Keeps a point's transform and the Renderer found on its child named Model.
 */
using UnityEngine;

/// <summary>
/// 道具块
/// </summary>
public class MusicPointVO
{
    public Transform trans;

    public Renderer renderer;

    public MusicPointVO(Transform tr)
    {
        trans = tr;
        renderer = trans.Find("Model").GetComponent<Renderer>();
    }
}
