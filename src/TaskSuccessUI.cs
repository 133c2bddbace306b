/*
 * Success result panel shown after a run. Show reads the current role and rebuilds its UI model.
 * It then works out and stores the run's score and coin rewards, animates progress toward the next
 * fitness item to unlock, and sends a game-over log. Both rewards are the run totals minus
 * GameData's curGamePickScore or curGamePickCoin, multiplied by the role's buff. Each button hides
 * the result panel, sets the "IsNeedPlayBgm" flag, and passes codes to ModelLevelImpl.OnGameOver.
 * The call order inside Show matters, as the comments below explain.
 */
using DG.Tweening;
using System.Collections.Generic;
using UMT;
using UnityEngine;
using UnityEngine.UI;
using USoundManager = UGUI.Sound.USoundManager;

/// <summary>
/// 任务界面
/// </summary>
public class TaskSuccessUI : UPanelBase<TaskSuccessUI>
{
    [SerializeField]
    public UITextAdd gradeText;
    [SerializeField]
    public UITextAdd coinText;
    [SerializeField]
    public List<Text> awardTextLst;
    [SerializeField]
    public List<UDataItem> awardItemLst;
    [SerializeField]
    public GameObject newRecord;
    [SerializeField]
    public Slider itemSlider;
    [SerializeField]
    public Image itemImg;
    [SerializeField]
    public GameObject tipText;
    [SerializeField]
    public GameObject smallTipText;//显示在已解锁完成时显示的小提示
    [SerializeField]
    public Transform roleTrans;

    [SerializeField]
    public string itemIconPath = "UIimg/";
    private int m_roleId;
    private UDataRole m_roleData;
    private int finalScore;
    private int finalCoin;

    private UDataFitnessConfig lockedItem;//选择的解锁物品

    public void Show()
    {
        gameObject.SetActive(true);
        m_roleId = UGameDataManager.getVali(GameData.Role_Id);
        // m_roleData must be set here because ShowModel and GetBuffAdd both read it.
        m_roleData = DataManagerRole.getDataByID(m_roleId);
        ShowModel();
        SaveGameReward();
        // RefreshSlider comes after SaveGameReward so the coin balance it reads already includes
        // this run's coins.
        RefreshSlider();
        //发送游戏结束Log
        USDKUtils.ULogSender.SendGameOverLog(true, UPlayerUtils.GetInt("KaiJiaResurrection", 0), DynamicData.RunDistance, DynamicData.RunScore, (int)DynamicData.RunTime, UGameDataManager.getVali(GameData.PickUp_Id));
    }

    private void ShowModel()
    {
        // The child count is taken before the loop. DestroyObject defers destruction to the end of
        // the frame, so the indices stay valid and every old model is removed.
        int count = roleTrans.childCount;
        for (int i = 0; i < count; i++)
        {
            DestroyObject(roleTrans.GetChild(i).gameObject);
        }

        // The prefab number is the role id's offset from Player_Start plus one, so a role id equal
        // to Player_Start loads "Player_1_UI".
        var roleModel = Resources.Load("Players/Model/UI/Player_" + (m_roleId - (int)ItemIDCustom.Player_Start + 1) + "_UI") as GameObject; //新建角色
        // The layer is set on the loaded prefab so the clone made from it carries layer 5, Unity's
        // built-in UI layer.
        HowinMonoUtil.SetLayer(roleModel, 5);
        GameObject roleObj = GameObject.Instantiate(roleModel);
        // SetParent keeps the world transform by default, so the local scale, rotation and
        // position are reset to sit the model at roleTrans's origin.
        roleObj.transform.SetParent(roleTrans);
        roleObj.transform.localScale = Vector3.one;
        roleObj.transform.localEulerAngles = Vector3.zero;
        roleObj.transform.localPosition = Vector3.zero;
        // Only Role1 gets the "Player_gameResult" controller; every other role gets
        // "Player_gameResult_2".
        if (m_roleData.id != (int)ItemIDCustom.Role1)
        {
            roleObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("AnimatorController/UI/Player_gameResult_2") as RuntimeAnimatorController;
        }
        else
        {
            roleObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("AnimatorController/UI/Player_gameResult") as RuntimeAnimatorController;
        }
    }

    /// <summary>
    /// 刷新滚动条
    /// </summary>
    public void RefreshSlider()
    {
        // Once the unlock count reaches the list size, everything is unlocked. The item icon's
        // parent is hidden and tipText is shown instead.
        if (DataManagerFitness.GetUnlockCount() >= DataManagerFitness.FitnessList.Count)
        {
            itemImg.transform.parent.gameObject.SetActive(false);
            tipText.SetActive(true);
        }
        else
        {
            //显示当前需要解锁的物品
            lockedItem = DataManagerFitness.GetUnLockItem();
            // Progress is coins held divided by the unlock cost. For example, 150 coins against a
            // cost of 200 gives 0.75. Holdings above the cost give values over 1, which the slider
            // clamps.
            float value = DataManager.getCount((int)ItemIDCustom.Coin) / (float)lockedItem.unlockCost;
            // The value is reset first so the DOTween animation always runs from empty to the
            // target over one second.
            itemSlider.value = 0;
            itemSlider.DOValue(value, 1);
            // The small tip appears only when the coins already cover the cost.
            smallTipText.SetActive(value >= 1);//完成解锁本阶段花费，提示去解锁本阶段物品
            ImageUtil.SetSprite(itemImg, DataManagerFitness.GetLevelModel(lockedItem, 1));
        }
    }

    /// <summary>
    /// 保存游戏奖励
    /// </summary>
    private void SaveGameReward()
    {
        // Example: RunScore 1200 minus curGamePickScore 200 gives 1000. With a 20% buff this
        // becomes (int)(1000 * 1.2) = 1200. The cast drops any fraction.
        int tempScore = (int)DynamicData.RunScore - GameData.curGamePickScore;
        finalScore = (int)(tempScore * GetBuffAdd((int)ItemIDCustom.BonusId));

        int tempCoin = UGameDataManager.getVali(GameData.PickUp_Id) - GameData.curGamePickCoin;
        finalCoin = (int)(tempCoin * GetBuffAdd((int)ItemIDCustom.CoinsId));
        USoundManager.Play("分数结算");
        gradeText.init(finalScore);
        coinText.init(finalCoin);
        // Coins are added to the stored balance here, before RefreshSlider measures progress from
        // that balance.
        DataManager.addCount((int)ItemIDCustom.Coin, finalCoin);
        // The high score is saved as an int. A tie does not count as a new record.
        if (finalScore > UPlayerUtils.GetInt("HIGHSCORE", 0))
        {
            newRecord.SetActive(true);
            UPlayerUtils.Save("HIGHSCORE", finalScore);
        }
        else
        {
            newRecord.SetActive(false);
        }
    }

    /// <summary>
    /// 技能加成
    /// </summary>
    private float GetBuffAdd(int buffId)
    {
        float buffValue = DataManagerRole.GetBuffByLevel(DataManagerRole.GetRoleBuffDataById(buffId), DataManagerRole.GetBuffLevel(m_roleData, buffId));
        // The buff is a percentage: 20 gives a multiplier of 1.2, and 0 leaves the value
        // unchanged.
        return buffValue * 0.01f + 1;
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击跳转到解锁物品界面
    /// </summary>
    public void OnJumpToUnLockBtnClick()
    {
        print("clickbtn");
        USDKUtils.ULogSender.SendPageLog(false, "TaskSuccessUI", "UnlockJumpBtn", "点击解锁物品返回对应界面");
        UIGameResult.Instance.HidePanelSelf(true);
        // The flag is saved before OnGameOver hands control away, and each button does the same.
        UPlayerUtils.Save("IsNeedPlayBgm", 1);
        // This uses lockedItem from RefreshSlider, which Show runs.
        ModelLevelUIController.ModelLevelImpl.OnGameOver(5, lockedItem.sceneIndex);
    }

    /// <summary>
    /// 重开本关
    /// </summary>
    public void OnRestartBtnClick()
    {
        UIGameResult.Instance.HidePanelSelf(true);
        UPlayerUtils.Save("IsNeedPlayBgm", 1);
        // Restart passes 0 and 2 to OnGameOver, while next level passes 4 and 2.
        ModelLevelUIController.ModelLevelImpl.OnGameOver(0, 2);
        USDKUtils.ULogSender.SendPageLog(false, "TaskFailUI", "RestartBtn", "失败返回关卡选择界面");
    }

    /// <summary>
    /// 进入下一关
    /// </summary>
    public void OnNextLevelBtnClick()
    {
        UIGameResult.Instance.HidePanelSelf(true);
        UPlayerUtils.Save("IsNeedPlayBgm", 1);
        ModelLevelUIController.ModelLevelImpl.OnGameOver(4, 2);
        USDKUtils.ULogSender.SendPageLog(false, "TaskSuccessUI", "NextLevelBtn", "胜利返回关卡选择");
    }
}
