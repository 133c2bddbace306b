/*
 * Logging hooks taking VIP button or page IDs; both bodies are empty.
 */
using UnityEngine;

public class VIPDebugLog
{
    public static void SendButtonLog(VIPButtonID btnId)
    {
    }
    public static void SendPageLog(VIPPageID pageId)
    {
    }
}
