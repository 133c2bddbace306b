/// <summary>
/// Who launched the current skill.
/// </summary>
public enum SkillLauncher
{
    PET,
}
