/// <summary>
/// The run's skills (GameControl.skillInf): using the player's and the pet's skills, and what they grant.
/// </summary>
public class SkillInterface
{
    public bool IsDoubleAttack()
    {
        return false;
    }

    public void UseSkill(SkillV2 skill)
    {
    }

    public void UsePetSkill(SkillV2 skill)
    {
    }
}
