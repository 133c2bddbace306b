/*
 * Moves a reward icon to a local position and activates it. It sets the icon's sprite by name,
 * optionally at the sprite's native size, and shows the amount as "X" plus the number, for example
 * "X5".
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRewardItemUI : MonoBehaviour {
    public bool autoFitPicture = true;
    public Image spLogo;
    public Text labNums;
    Transform tran;
    void Awake()
    {
        tran = transform;
    }

    public void Show(string spriteName, int nums,Vector3 pos)
    {
        transform.localPosition = pos;
        gameObject.SetActive(true);
        ImageUtil.SetSprite(spLogo, spriteName);
        if (autoFitPicture)
        {
            spLogo.SetNativeSize();
        }
        labNums.text="X" + nums;
    }
}
