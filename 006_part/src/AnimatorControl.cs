using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a model's animations through its Animator: the state last played, and the bools the model's states read.
/// </summary>
public class AnimatorControl : MonoBehaviour
{
    public Animator animator;
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void Play(string aniName)
    {
        if (animator != null)
            animator.Play(aniName);
    }

    public void SetBool(string name, bool value)
    {
        bools[name] = value;
    }

    /// <summary>The weapon's pick-up animation of the role select screen.</summary>
    public void playSelectRoleAni(int weaponId)
    {
        Play("WeaponSelect" + weaponId);
    }
}
