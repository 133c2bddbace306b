using UnityEngine;

/// <summary>
/// 游戏推送: an in-level push item.
/// </summary>
public class GamePushItem : MonoBehaviour
{
    public void Init()
    {
    }

    public void Recycle()
    {
    }
}
