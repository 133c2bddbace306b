using UnityEngine;

/// <summary>
/// An enemy the player slashes (its collider on the layer "Slide"): each registered hit takes its damage off the
/// enemy's HP and plays the hurt clip of the stroke's side; at 0 it dies and takes no more hits.
/// </summary>
public class EnemyBase : MonoBehaviour
{
    public float HP = 100;
    public float curHP;
    public Animation anim;
    public string hurtLeftAnim = "hurtLeft";
    public string hurtRightAnim = "hurtRight";
    public string deadAnim = "dead";

    void OnEnable()
    {
        curHP = HP;
    }

    /// <summary>True when the hit registered.</summary>
    public bool OnHurt(float damage, bool isLeft)
    {
        if (isDead()) return false;
        curHP -= damage;
        if (anim) anim.Play(isDead() ? deadAnim : isLeft ? hurtLeftAnim : hurtRightAnim);
        return true;
    }

    public bool isDead()
    {
        return curHP <= 0;
    }
}
