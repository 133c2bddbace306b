using UnityEngine.UI;

/// <summary>
/// 004's name for setting an Image's sprite by name; GameHelper does the work.
/// </summary>
public static class ImageUtil
{
    public static void SetSprite(Image img, string spriteName)
    {
        GameHelper.SetSpriteCustom(img, spriteName);
    }
}
