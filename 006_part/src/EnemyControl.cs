using UnityEngine;

/// <summary>
/// The enemies of a level part: where they meet the player and how they run.
/// </summary>
public class EnemyControl : MonoBehaviour
{
    public MeetEnemyData meetEnemyData;
    public DontMeetEnemyData dontMeetEnemyData;
    public RunAfterEnemyData runAfterEnemyData;
    public BackEnemyData backEnemyData;
    public StaticEnemyData staticEnemyData;
    public DefendEnemyData defendEnemyData;
    public Transform start;
    public Transform end;

    public void Init()
    {
    }
}
