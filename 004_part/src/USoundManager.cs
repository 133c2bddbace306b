using UnityEngine;

namespace UGUI.Sound
{
    /// <summary>
    /// Plays the game's sounds by name; audio is not rebuilt here, so a sound is only logged.
    /// </summary>
    public static class USoundManager
    {
        public static void Play(string soundName)
        {
            Debug.Log("sound: " + soundName);
        }
    }
}
