using UnityEngine;

/// <summary>
/// The game's start: registers the SDK bridge and the game's side of the level screens, loads the
/// reward configs, puts the task card panel in the scene hidden and the level manager with the
/// level catalogue and progress, lays a node on the map for each level, and turns the stamina HUD on.
/// </summary>
public class GameStart : MonoBehaviour
{
    public MapScroller map;
    public UI_Physical physical;
    public float nodeSpacing = 300;

    void Start()
    {
        new DataSuport();
        ModelLevelUIController.ModelLevelImpl = new ModelLevelImpl();
        CardManager.Initilize();
        LevelGiftManager.Initialize();
        PrivilegeManage.instance.Initialize();
        TaskCardsManager.intance.Initialize();
        ((GameObject)Instantiate(Resources.Load<GameObject>(TaskCardsUI.c_name))).SetActive(false);
        ModelLevelManager manager = new GameObject("ModelLevelManager").AddComponent<ModelLevelManager>();
        manager.Initialize();
        ModelLevelCompleteManager.instance.Init();
        manager.CurLevelID = manager.getNextChanllegeLevel();

        GameObject node = Resources.Load<GameObject>("LevelSymbolItem");
        int count = manager.getLevelNumber();
        for (int level = 1; level <= count; level++)
        {
            LevelSymbolItem item = ((GameObject)Instantiate(node)).GetComponent<LevelSymbolItem>();
            item.transform.SetParent(map.transform);
            item.transform.localPosition = new Vector3(0, (level - 1) * nodeSpacing, 0);
            ModelLevelMessage message = new ModelLevelMessage(manager.getModelLevelMessage(level));
            item.bindMessage(new ModelLevelSimpleMessage(message, ModelLevelCompleteManager.instance.GetStarNum(level)));
        }
        map.StartCoroutine(map.generalCollider(0, count * nodeSpacing));
        physical.gameObject.SetActive(true);
    }
}
