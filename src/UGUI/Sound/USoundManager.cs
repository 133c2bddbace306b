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

        public static void Play(params string[] soundNames)
        {
            foreach (string soundName in soundNames) Play(soundName);
        }

        public static void Stop(string soundName)
        {
        }

        public static void LoadSoundAsync(string soundName)
        {
        }
    }
}
