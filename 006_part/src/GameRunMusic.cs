using UnityEngine;

/// <summary>
/// The rhythm HUD: blocks on a track bar and combo counters.
/// </summary>
public class GameRunMusic : MonoBehaviour
{
    public bool IsReady()
    {
        return false;
    }

    public void AddBlock(bool isTape, Vector3 start, Vector3 end)
    {
    }

    public int AddComboTape(bool isFirst)
    {
        return 0;
    }

    public void HitCoboTape(int id)
    {
    }

    public void ShowTapeEffect(bool isShow)
    {
    }

    public int AddComboPickup()
    {
        return 0;
    }

    public void HitCoboPoint(int id)
    {
    }

    public void ShowAddScoreAnim()
    {
    }
}
