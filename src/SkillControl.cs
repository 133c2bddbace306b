using UnityEngine;

/// <summary>
/// A runner's skills: the dash (冲刺: a boost, invincible meanwhile) and the shield (护盾: takes one hit), each
/// for its time, and who launched the skill.
/// </summary>
public class SkillControl : MonoBehaviour
{
    public SkillLauncher skillLauncher;
    float shieldLeft;

    void Update()
    {
        if (shieldLeft > 0 && (shieldLeft -= Time.deltaTime) <= 0)
            DestroyShield();
    }

    /// <summary>Uses the skill of this row for time seconds.</summary>
    public void UseSkill(UDataSkill skill, float time)
    {
        CharacterControl ctrl = GetComponent<CharacterControl>();
        if (skill.name == "冲刺")
        {
            ctrl.OnAcc(time, true);
            ctrl.character.healthy.SetInvincible(time, false);
        }
        else if (skill.name == "护盾")
        {
            ctrl.character.isShield = true;
            shieldLeft = time;
        }
    }

    /// <summary>The shield is gone.</summary>
    public void DestroyShield()
    {
        shieldLeft = 0;
        GetComponent<Character>().isShield = false;
    }
}
