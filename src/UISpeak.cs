using UnityEngine;

/// <summary>
/// The dialog of a talk id (a tutorial hint; a speak row of UDataSpeakConfig): it shows the row's lines (written to the
/// log) for the row's time in seconds, then closes and tells the callback it was confirmed. A talk id with no row shows
/// nothing and answers false at once.
/// </summary>
public class UISpeak : MonoBehaviour
{
    private float time;
    private CallBack_Void_B callback;

    public static void Show(int talkId, CallBack_Void_B callback = null)
    {
        UDataSpeakConfig speak = DataManagerSpeak.getDataByID(talkId);
        if (speak == null)
        {
            if (callback != null) callback(false);
            return;
        }
        foreach (SpeakContentAttribute line in speak.GetSpeakContents())
            Debug.Log("speak: " + line.roleName + ": " + line.content);
        UISpeak ui = new GameObject("UISpeak").AddComponent<UISpeak>();
        ui.time = speak.time;
        ui.callback = callback;
    }

    void Update()
    {
        time -= Time.deltaTime;
        if (time > 0)
            return;
        Destroy(gameObject);
        if (callback != null)
            callback(true);
        callback = null;
    }
}
