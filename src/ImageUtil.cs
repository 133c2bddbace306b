using UnityEngine.UI;

/// <summary>
/// Sets an Image's sprite by name; GameHelper does the work.
/// </summary>
public static class ImageUtil
{
    public static void SetSprite(Image img, string spriteName)
    {
        GameHelper.SetSpriteCustom(img, spriteName);
    }
}
