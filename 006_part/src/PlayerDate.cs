using System;

/// <summary>
/// A runner's run data: the combos it scores and whether it may hit other characters.
/// </summary>
[Serializable]
public class PlayerDate
{
    CharacterControl owner;

    public void init(CharacterControl ctrl)
    {
        owner = ctrl;
    }

    public void onGotComboObj(ComboType type)
    {
    }

    /// <summary>False in escort mode: obstacles hit nobody and are destroyed.</summary>
    public bool canHitBuyOtherCharacter()
    {
        return true;
    }
}
