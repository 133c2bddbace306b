/// <summary>
/// The dialog of a talk id (a tutorial hint); the callback gets whether it was confirmed.
/// </summary>
public static class UISpeak
{
    public static void Show(int talkId, CallBack_Void_B callback = null)
    {
    }
}
