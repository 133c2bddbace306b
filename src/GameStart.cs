using UnityEngine;

/// <summary>
/// The game's start: registers the SDK bridge, whose currency top-up offers open the confirm dialog
/// (OK charges the pack's price through billing; the game grants the pack when paid), and the game's
/// side of the level screens, loads the reward configs, puts the dialog and the task card panel in
/// the scene hidden and the level manager with the level catalogue and progress, lays a node on the
/// map for each level, and turns the stamina HUD on.
/// </summary>
public class GameStart : MonoBehaviour
{
    public MapScroller map;
    public UI_Physical physical;
    public float nodeSpacing = 300;
    DropBoxController dropBox;
    int enterMapTimes = 1;

    void Start()
    {
        new DataSuport().callback = (itemId, count, chargeId, moeny, message, callback) =>
            UIUniversalView.Show("", message, "", "确定", "取消", isOk =>
            {
                UIUniversalView.Hide();
                if (isOk) UPay.Charge(chargeId, moeny, callback);
                else callback(false);
            });
        ModelLevelUIController.ModelLevelImpl = new ModelLevelImpl();
        CardManager.Initilize();
        LevelGiftManager.Initialize();
        PrivilegeManage.instance.Initialize();
        TaskCardsManager.intance.Initialize();
        foreach (string panel in new[] { UIUniversalView.c_name, TaskCardsUI.c_name })
            Instantiate(Resources.Load<GameObject>(panel)).SetActive(false);
        ModelLevelManager manager = new GameObject("ModelLevelManager").AddComponent<ModelLevelManager>();
        manager.Initialize();
        ModelLevelCompleteManager.instance.Init();
        manager.CurLevelID = manager.getNextChanllegeLevel();

        GameObject node = Resources.Load<GameObject>("LevelSymbolItem");
        int count = manager.getLevelNumber();
        for (int level = 1; level <= count; level++)
        {
            LevelSymbolItem item = Instantiate(node).GetComponent<LevelSymbolItem>();
            item.transform.SetParent(map.transform);
            item.transform.localPosition = new Vector3(0, (level - 1) * nodeSpacing, 0);
        }
        BindNodes();
        dropBox = new GameObject("DropBox").AddComponent<DropBoxController>();
        dropBox.box = new GameObject("Box");
        dropBox.box.transform.SetParent(dropBox.transform);
        dropBox.Hide();
        map.StartCoroutine(map.generalCollider(0, count * nodeSpacing));
        physical.gameObject.SetActive(true);
    }

    /// <summary>Each level's node shows the level and its progress.</summary>
    void BindNodes()
    {
        ModelLevelManager manager = ModelLevelManager.instance;
        for (int level = 1; level <= map.transform.childCount; level++)
        {
            ModelLevelMessage message = new ModelLevelMessage(manager.getModelLevelMessage(level));
            map.transform.GetChild(level - 1).GetComponent<LevelSymbolItem>().bindMessage(new ModelLevelSimpleMessage(message, ModelLevelCompleteManager.instance.GetStarNum(level)));
        }
    }

    /// <summary>
    /// Back on the map after a run (isWin: it won): the map points at the next level to challenge, the nodes show
    /// the new progress, and the drop box may drop for this entry of the map.
    /// </summary>
    public void OnBackToMap(bool isWin)
    {
        ModelLevelManager.instance.CurLevelID = ModelLevelManager.instance.getNextChanllegeLevel();
        BindNodes();
        dropBox.TryDrop(++enterMapTimes, isWin);
    }
}
