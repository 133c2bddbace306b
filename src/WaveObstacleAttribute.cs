using System;
using UnityEngine;

/// <summary>
/// Rocks an obstacle on the waves: it bobs up and down by height and rolls by angle, speed times a second. Each frame
/// moves it by the change of the swing only, so wherever the pool puts it stays its rest pose; put anew (moved by
/// another than this), it swings afresh from there.
/// </summary>
[Serializable]
public class WaveObstacleAttribute
{
    public float height = 0.3f;
    public float angle = 5f;
    public float speed = 0.5f;

    private Transform Self;
    private float time;
    private float swing;
    private Vector3 placed;

    public void Init(Transform tr)
    {
        Self = tr;
    }

    public void Update()
    {
        if (Self == null)
            return;
        if (Self.localPosition != placed)
            time = swing = 0;
        time += Time.deltaTime;
        float next = Mathf.Sin(time * speed * 2 * Mathf.PI);
        Self.localPosition += Vector3.up * height * (next - swing);
        Self.localRotation = Self.localRotation * Quaternion.Euler(0, 0, angle * (next - swing));
        swing = next;
        placed = Self.localPosition;
    }
}
