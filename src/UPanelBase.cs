using UnityEngine;

/// <summary>
/// A UI panel of which the scene holds one: Instance is the panel once it has woken, and the
/// panels override _Awake/_OnEnable in place of Awake/OnEnable.
/// </summary>
public class UPanelBase<T> : MonoBehaviour where T : UPanelBase<T>
{
    public static T Instance { get; private set; }

    void Awake()
    {
        Instance = (T)this;
        _Awake();
    }

    void OnEnable()
    {
        _OnEnable();
    }

    public virtual void _Awake()
    {
    }

    public virtual void _OnEnable()
    {
    }

    public void HidePanelSelf(bool hide)
    {
        gameObject.SetActive(!hide);
    }
}
