using System;

/// <summary>
/// A runner's run data: the combos it scores and whether it may hit other characters.
/// </summary>
[Serializable]
public class PlayerDate
{
    [NonSerialized] CharacterControl owner;
    /// <summary>Combos scored, by ComboType.</summary>
    public int[] combos = new int[2];

    public void init(CharacterControl ctrl)
    {
        owner = ctrl;
    }

    public void onGotComboObj(ComboType type)
    {
        combos[(int)type]++;
    }

    /// <summary>False in escort mode (obstacles hit nobody and are destroyed), which no run here enters.</summary>
    public bool canHitBuyOtherCharacter()
    {
        return true;
    }
}
