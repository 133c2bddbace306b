using UnityEngine;

/// <summary>
/// The player's model: its animator control and equipment.
/// </summary>
public class PlayerModelController : MonoBehaviour
{
    public AnimatorControl aniControl;

    public void InitFromUI(int playerId)
    {
    }

    public void PutOnEquipInGame(int weaponId)
    {
    }

    public void PlayWeaponStand(int weaponId)
    {
    }

    public void PlayWeaponEffectInGame(int weaponId)
    {
    }
}
