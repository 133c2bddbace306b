/*
 * Pairs a Unity Sprite with a name string, both public fields.
 */
using UnityEngine;

class __ImageCache
{
    public Sprite sprite;
    public string spriteName;
}
