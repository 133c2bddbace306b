using UnityEngine;

/// <summary>
/// The run scene's root manager: it holds the run's tutorial, skills and level, and starts the run of the level
/// the map points at (ModelLevelManager.CurLevelID); the road's looks (music road, flower road, skybox) change
/// nothing here. Scenes are not loaded here: EnterRun builds the run scene's root objects and LeaveRun removes
/// them; the map's objects stay.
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
        tutorialManager = GetComponent<TutorialManager>();
    }

    /// <summary>
    /// The run scene's root objects: this manager with the run's level, tutorial, end and assets; the player from
    /// its view (named Player before it wakes); the camera rig that follows it (named CameraBox, as the scene's);
    /// the HUD; the ground manager.
    /// </summary>
    public static void EnterRun()
    {
        GameObject root = new GameObject("GameControl");
        root.AddComponent<TutorialManager>();
        root.AddComponent<LevelModelManager>();
        root.AddComponent<NormalOver>();
        root.AddComponent<AssetManager>();
        root.AddComponent<GameControl>();
        GameObject view = Resources.Load<GameObject>("Player");
        view.SetActive(false);
        GameObject player = Instantiate(view);
        view.SetActive(true);
        player.name = "Player";
        player.SetActive(true);
        Instantiate(Resources.Load<GameObject>("MainCamera")).name = "CameraBox";
        Instantiate(Resources.Load<GameObject>("GameRunUI"));
        new GameObject("GroundManager").AddComponent<GroundManager>();
    }

    /// <summary>Leaves the run: its root objects and pooled copies go (at once out of the scene, destroyed at the frame's end).</summary>
    public static void LeaveRun()
    {
        GameHelper.isGame = false;
        foreach (Component root in new Component[] { instance, PlayerControl.Instance, CameraFollow.Instance, GameRunUI.Instance, GroundManager.instance })
            if (root != null)
            {
                root.gameObject.SetActive(false);
                Destroy(root.gameObject);
            }
        UResourceManager.Clear();
    }

    /// <summary>
    /// The run starts: the player runs as the current role (a fresh player the role table's first, saved as
    /// current) with the run's figures at zero, on the level the map points at.
    /// </summary>
    void Start()
    {
        ModelLevelManager map = ModelLevelManager.instance;
        int role = DataManager.getDataCurrent(UDataType.role);
        if (role < 0)
        {
            role = DataManagerRole.getIDStart();
            DataManager.setDataCurrent(UDataType.role, role);
        }
        UGameDataManager.setVal(GameData.Role_Id, role);
        UGameDataManager.setVal(GameData.GameLevel_Id, map.CurLevelID);
        UGameDataManager.setVal(GameData.PickUp_Id, 0);
        DynamicData.RunScore = DynamicData.RunDistance = DynamicData.RunTime = 0;
        GameData.curGamePickScore = GameData.curGamePickCoin = 0;
        playerControl = PlayerControl.Instance;
        GetComponent<LevelModelManager>().Init(map.getModelLevelMessage());
        GroundManager.instance.LoadLevel(map.CurLevelID, playerControl.roadWidth);
        PlacePlayer();
        LevelModelManager.Instance.AdjustCameraAuto();
        CameraFollow.Instance.InitAdjust();
        GameHelper.isGame = true;
        Master.gameMode = GameMode.NormalRun;
        Master.GameState = GameState.Running;
    }

    /// <summary>The player stands on the middle lane at the first ground's start.</summary>
    public void PlacePlayer()
    {
        Transform start = GroundManager.instance.grounds[0].StartPoint;
        playerControl.trans.position = start.position;
        playerControl.trans.rotation = start.rotation;
        playerControl.character.Reset();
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
