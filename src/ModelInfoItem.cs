using UnityEngine;

/// <summary>
/// A model shown in a UI preview.
/// </summary>
public class ModelInfoItem
{
    public GameObject modelObj;
}
