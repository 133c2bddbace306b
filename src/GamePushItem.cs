using UnityEngine;

/// <summary>
/// 游戏推送: an in-level push item, shown by Init when its group is shown and hidden by Recycle when it is put back.
/// </summary>
public class GamePushItem : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(true);
    }

    public void Recycle()
    {
        gameObject.SetActive(false);
    }
}
