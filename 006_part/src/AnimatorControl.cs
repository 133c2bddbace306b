using UnityEngine;

/// <summary>
/// Plays a model's animations through its Animator.
/// </summary>
public class AnimatorControl : MonoBehaviour
{
    public Animator animator;

    public void Play(string aniName)
    {
    }

    public void SetBool(string name, bool value)
    {
    }

    public void playSelectRoleAni(int weaponId)
    {
    }
}
