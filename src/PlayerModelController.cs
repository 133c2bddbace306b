using UnityEngine;

/// <summary>
/// The player's model: its animator control, the role it shows and the weapon it holds.
/// </summary>
public class PlayerModelController : MonoBehaviour
{
    public AnimatorControl aniControl;
    public int playerId;
    public int weaponId;

    public void InitFromUI(int playerId)
    {
        this.playerId = playerId;
    }

    public void PutOnEquipInGame(int weaponId)
    {
        this.weaponId = weaponId;
    }

    /// <summary>The stand with the weapon.</summary>
    public void PlayWeaponStand(int weaponId)
    {
        aniControl.Play("WeaponStand" + weaponId);
    }

    public void PlayWeaponEffectInGame(int weaponId)
    {
    }
}
