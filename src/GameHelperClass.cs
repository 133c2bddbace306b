using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-run flag and setting an Image's sprite, by name
/// through a cache of __ImageCache records so each name is loaded once.
/// </summary>
public static class GameHelper
{
    /// <summary>
    /// True while the run with its in-game UI is up; false in preview scenes.
    /// </summary>
    public static bool isGame;
    static Dictionary<string, __ImageCache> s_imageCache = new Dictionary<string, __ImageCache>();

    public static void SetSpriteCustom(Image img, Sprite sprite)
    {
        img.sprite = sprite;
    }

    /// <summary>
    /// A null or empty name clears the sprite.
    /// </summary>
    public static void SetSpriteCustom(Image img, string spriteName)
    {
        if (string.IsNullOrEmpty(spriteName))
        {
            img.sprite = null;
            return;
        }
        __ImageCache cache;
        if (!s_imageCache.TryGetValue(spriteName, out cache))
        {
            cache = new __ImageCache();
            cache.spriteName = spriteName;
            cache.sprite = Resources.Load<Sprite>(spriteName);
            s_imageCache.Add(spriteName, cache);
        }
        img.sprite = cache.sprite;
    }
}
