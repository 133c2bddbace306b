using UnityEngine;

public static class HowinMonoUtil
{
    /// <summary>
    /// Puts the object and everything under it on the layer.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            SetLayer(go.transform.GetChild(i).gameObject, layer);
        }
    }
}
