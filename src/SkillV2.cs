/// <summary>
/// A skill to use, by its in-game skill id.
/// </summary>
public class SkillV2
{
    public int gameSkillID;
}
