/*
 * Connects a PickupSpawn on the same object to the rhythm track. The pickup calls Init on each
 * spawn, which registers a block and a combo pickup with the music UI; HitPoint applies the pickup
 * to the player and reports that combo id.
 */
using UnityEngine;

/// <summary>
/// 乐谱钢琴键节点  拾取生命球 广告球
/// </summary>
public class MusicPointPickup : MusicPointBase
{
    //乐谱道具挂上这个
    private PickupSpawn pickup;
    private int musicComboId;

    protected override void Awake()
    {
        base.Awake();
        pickup = GetComponent<PickupSpawn>();
        if (pickup == null)
        {
            // Without a PickupSpawn the component disables itself and no Init hook is set.
            enabled = false;
            return;
        }
        pickup.SetMusicPickup();
        pickup.SetInitAction(Init);
    }

    public override void Init()
    {
        base.Init();
        if (HasUI)
        {
            Vector3 pos = trans.position;
            musicUI.AddBlock(false, pos, pos);
            //连击块
            musicComboId = musicUI.AddComboPickup();
        }
    }

    protected override void HitPoint()
    {
        base.HitPoint();
        pickup.HitPlayer(player);
        if (HasUI)
        {
            musicUI.HitCoboPoint(musicComboId);
        }
    }

    protected override void LosePoint()
    {
        base.LosePoint();
    }
}
