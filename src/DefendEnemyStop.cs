using UnityEngine;

/// <summary>
/// Where an escorting enemy stops.
/// </summary>
public class DefendEnemyStop : MonoBehaviour
{

}
