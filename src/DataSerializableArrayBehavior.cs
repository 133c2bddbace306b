using UnityEngine;

/// <summary>
/// Marks the scene object that holds the proxies of one record array, one child per element.
/// </summary>
public class DataSerializableArrayBehavior : MonoBehaviour
{
}
