// Stand-in for the SDK's analytics: writes what it would send to the log and sends nothing.
using System;

namespace USDKUtils
{
    public static class ULogSender
    {
        public static void SendGameOverLog(bool win, int resurrections, float distance, float score, int runTime, int pickups)
        {
            Console.WriteLine("analytics: game over win={0} resurrections={1} distance={2} score={3} time={4} pickups={5}", win, resurrections, distance, score, runTime, pickups);
        }

        public static void SendPageLog(bool enter, string page, string button, string desc)
        {
            Console.WriteLine("analytics: page {0} {1} {2} {3}", enter, page, button, desc);
        }
    }
}
