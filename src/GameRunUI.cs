using UnityEngine;

/// <summary>
/// The run's HUD: the normal UI, the music UI and the UI camera.
/// </summary>
public class GameRunUI : MonoBehaviour
{
    public static GameRunUI Instance;
    public static Camera UICamera;

    public NormalUI m_normalUI;
    public GameRunMusic musicUI;

    void Awake()
    {
        Instance = this;
    }

    public void ReadyMusicUI()
    {
        if (musicUI) musicUI.Ready();
    }
}
