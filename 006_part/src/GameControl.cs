using UnityEngine;

/// <summary>
/// The run scene's root manager: starts the run and owns its tutorial, skills and road looks.
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameControl instance;

    public TutorialManager tutorialManager;
    public SkillInterface skillInf;
    public PlayerControl playerControl;

    void Awake()
    {
        instance = this;
    }

    public void SetMusicRoad(bool isOpen)
    {
    }

    public void SetFlowerRoad(bool isOpen, int bigMapId, int exitMapId)
    {
    }

    public void SetSkybox(int skybox)
    {
    }
}
