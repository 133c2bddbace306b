// Stand-in for the Unity engine: Application (platform, isPlaying) and RuntimePlatform.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, WiiU }

    public static class Application
    {
        internal static RuntimePlatform DefaultPlatform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>A desktop platform unless the host sets another.</summary>
        public static RuntimePlatform platform { get; set; } = DefaultPlatform;
        public static bool isPlaying => true;
    }
}
