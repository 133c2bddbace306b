using UnityEngine;

/// <summary>
/// A level's tutorial hint.
/// </summary>
public class TutorialShow : MonoBehaviour
{

}
