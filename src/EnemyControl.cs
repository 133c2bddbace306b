using UnityEngine;

/// <summary>
/// The enemies of a level part: the enemy objects under it come back to life at start, in its facing, each time the
/// part is shown.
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
        EnemyBase[] enemies = GetComponentsInChildren<EnemyBase>(true);
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].gameObject.SetActive(false);
            enemies[i].transform.position = start.position;
            enemies[i].transform.rotation = start.rotation;
            enemies[i].gameObject.SetActive(true);
        }
    }
}
