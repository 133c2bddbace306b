/// <summary>
/// Combos the player scores (PlayerDate.onGotComboObj).
/// </summary>
public enum ComboType
{
    HitFly,
    Bounce,
}
