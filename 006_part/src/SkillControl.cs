using UnityEngine;

/// <summary>
/// A runner's skills: the shield and who launched the skill.
/// </summary>
public class SkillControl : MonoBehaviour
{
    public SkillLauncher skillLauncher;

    public void DestroyShield()
    {
    }
}
