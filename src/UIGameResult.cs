using UnityEngine;

/// <summary>
/// The result panel that holds the win and failure screens: the run's end opens it on one of them.
/// </summary>
public class UIGameResult : UPanelBase<UIGameResult>
{
    public TaskSuccessUI successUI;
    public TaskFailUI failUI;

    /// <summary>
    /// Opens the panel, built anew from its view for each result as loading the scene would, on the
    /// win screen when isWin, else on the failure screen. The screens read the run from the game
    /// data, not from message.
    /// </summary>
    public static void Show(object message, bool isWin)
    {
        if (Instance != null)
        {
            Instance.HidePanelSelf(true);
            Destroy(Instance.gameObject);
        }
        Instantiate(Resources.Load<GameObject>("UIGameResult"));
        Instance.successUI.Hide();
        Instance.failUI.Hide();
        Instance.HidePanelSelf(false);
        if (isWin) Instance.successUI.Show(); else Instance.failUI.Show();
    }
}
