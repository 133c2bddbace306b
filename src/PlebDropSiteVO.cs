/*
 * Serializable record of a prop ID with its position, rotation and scale for the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class PlebDropSiteVO
{
    [HowinInspectorLabel("道具ID")]
    public int propID;

    [HowinInspectorLabel("位置")]
    public Vector3 pos;

    [HowinInspectorLabel("旋转")]
    public Quaternion rot;

    [HowinInspectorLabel("缩放")]
    public Vector3 scale;
}
