using UnityEngine;

/// <summary>
/// Plays a model's animations through its Animator: its states and the bools they read.
/// </summary>
public class AnimatorControl : MonoBehaviour
{
    public Animator animator;

    public void Play(string aniName)
    {
        if (animator != null)
            animator.Play(aniName);
    }

    public void SetBool(string name, bool value)
    {
        if (animator != null)
            animator.SetBool(name, value);
    }

    /// <summary>The weapon's pick-up animation of the role select screen.</summary>
    public void playSelectRoleAni(int weaponId)
    {
        Play("WeaponSelect" + weaponId);
    }
}
