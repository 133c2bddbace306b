using System;
using System.IO;
using UnityEngine;

// Gives each test its own PlayerPrefs file and an empty scene.
static class TestEnv
{
    public static void Fresh()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "rowing-tests", Guid.NewGuid() + ".prefs");
        Host.Reset();
        UPay.AnswerPaid = false;
    }

    // Reads the saved values back from their file, as a new run of the game would.
    public static void Restart()
    {
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
    }
}
