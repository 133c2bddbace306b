/*
 * Serializable speed and duration pair with labelled inspector fields.
 */
using System;
using UnityEngine;

[Serializable]
public class ObstacleClearVO {
    [HowinInspectorLabel("速度")]
    public float speed;
    [HowinInspectorLabel("时长")]
    public float duration;
}
