using System;

/// <summary>
/// The run's skills (GameControl.skillInf): the player's are those of the current role's skill box, at their
/// level; no pet runs along.
/// </summary>
[Serializable]
public class SkillInterface
{
    public bool IsDoubleAttack()
    {
        return false;
    }

    /// <summary>Uses the role's skill number gameSkillID (from 0) for its duration.</summary>
    public void UseSkill(SkillV2 skill)
    {
        UDataRole role = DataManagerRole.getDataByID(UGameDataManager.getVali(GameData.Role_Id));
        if (role == null || skill.gameSkillID < 0 || skill.gameSkillID >= role.skillBox.Length)
            return;
        UDataSkill data = DataManagerSkill.getDataByID(role.skillBox[skill.gameSkillID]);
        PlayerControl.Instance.skillControl.UseSkill(data, data.GetDurationByLevel(Math.Max(data.getLevel(), 1)));
    }

    public void UsePetSkill(SkillV2 skill)
    {
    }
}
