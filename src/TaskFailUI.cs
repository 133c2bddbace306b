/*
 * Builds the failure screen shown when a run is lost, and may offer the player one purchase or
 * upgrade alongside the menu button. _Awake reads the player's current role, pet, mount, wing and
 * equipment and sorts them into three candidate lists: things to buy, things to level to max, and
 * things to evolve. _OnEnable then picks one candidate, configures the matching PayButtonConfig,
 * shows only the buttons that fit, and loads a preview model. The click handlers charge through
 * DataManager.dealPay, and each confirmed payment moves the panel one step along a buy, level-up,
 * evolve cycle until a max-level button ends it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class TaskFailUI : UPanelBase<TaskFailUI>
{
    /// <summary>
    /// When true the panel tries to offer a purchase; RefeshPushItem sets it to false if no
    /// candidate exists, and the text, button layout and model all read it afterwards.
    /// </summary>
    public bool isNeedPush = false;
    public GameObject menuBtnObj;
    public GameObject restartBtnObj;
    public GameObject buyBtnObj;
    public GameObject oneKeyUpGradeBtnObj;
    public GameObject oneKeyEvelutionBtnObj;
    public GameObject maxLevelBtnObj;
    private ModelInfoItem modelItem;
    /// <summary>
    /// Ids of the items on offer; equipment and wing use -1 for "none owned", and InitPushId
    /// replaces any negative id with an item that can be bought.
    /// </summary>
    private int curPetId;
    private int curRoleId;
    private int curMountId;
    private int curWingId;
    private int curEquipId;
    private UDataPetConfig petData;
    private UDataMountConfig mountData;
    private UDataEquip equipData;

    private UDataWingsConfig wingData;

    private UDataRole roleData;

    /// <summary>
    /// The type picked by RefeshPushItem; every click handler and InitModel switch on it, so it
    /// must be set before any of them run.
    /// </summary>
    private UDataType curPushType;

    /// <summary>
    /// Three button configs, one per push kind; each is re-initialised with a pay item and an
    /// availability check whenever the offered item changes.
    /// </summary>
    public PayButtonConfig buyPushPayButtonConfig;
    public PayButtonConfig oneKeyPushPayButtonConfig;
    public PayButtonConfig oneKeyEvelutionBtnPayButtonConfig;

    public Transform modelParent;

    /// <summary>
    /// Captions picked at random by RefeshPushText: one list for when an offer is shown, the other
    /// for when it is not.
    /// </summary>
    public List<string> pushStringLst = new List<string>();
    public List<string> notPushStringLst = new List<string>();
    public Text gradeText;
    public Text pushText;
    /// <summary>
    /// Local positions for the menu button, so it can move aside when an offer button shares the
    /// screen.
    /// </summary>
    public Vector3 mainBtnPushlPos;
    public Vector3 mainBtnNotPushPos;

    public Text dimonCountText;

    /// <summary>
    /// Star icons in order; RefeshStar turns on the first starNum of them.
    /// </summary>
    public List<GameObject> starObjLst = new List<GameObject>();
    private int starNum;
    private UDataLevelConfig levelData;

    /// <summary>
    /// Candidate types for each push kind; RefeshPushItem reads them in this order (buy, then
    /// level-up, then evolve) and uses the first list that is not empty.
    /// </summary>
    private List<UDataType> pushBuyTypeLst = new List<UDataType>();
    private List<UDataType> pushOneKeyPushTypeLst = new List<UDataType>();
    private List<UDataType> pushOneKeyEvelutionTypeLst = new List<UDataType>();

    /// <summary>
    /// Scales applied to modelParent by InitModel; wing and equipment previews reuse
    /// roleModelScale.
    /// </summary>
    public Vector3 roleModelScale = Vector3.one;
    public Vector3 petModelScale = Vector3.one;
    public Vector3 mountModelScale = Vector3.one;

    /// <summary>
    /// Picks a random caption from the list that matches isNeedPush and moves the menu button to
    /// the matching position.
    /// </summary>
    public void RefeshPushText()
    {
        if (isNeedPush)
        {
            pushText.text = pushStringLst[UnityEngine.Random.Range(0, pushStringLst.Count)];
            menuBtnObj.transform.localPosition = mainBtnPushlPos;
        }
        else
        {
            pushText.text = notPushStringLst[UnityEngine.Random.Range(0, notPushStringLst.Count)];
            menuBtnObj.transform.localPosition = mainBtnNotPushPos;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);

        // Logs the game-over event with the run's distance, score, time, resurrection count and
        // pickup value; the score and time are cast to int before they are sent.
        USDKUtils.ULogSender.SendGameOverLog(false, UPlayerUtils.GetInt("KaiJiaResurrection", 0), DynamicData.RunDistance, DynamicData.RunScore, (int)DynamicData.RunTime, UGameDataManager.getVali(GameData.PickUp_Id));
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Gathers push candidates first, then fills stars, score and diamond count; the candidate
    /// lists must exist before _OnEnable reads them.
    /// </summary>
    public override void _Awake()
    {
        base._Awake();

        InitPush();
        RefeshStar();
        // Casting to int truncates the score, so a score of 1234.9 is shown as 1234.
        gradeText.text = ((int)DynamicData.RunScore).ToString();
        dimonCountText.text = DataManager.getCount(DataManagerItem.getDataByID((int)ItemIDCustom.Diamond)).ToString();
    }

    /// <summary>
    /// Order matters: buttons reset to menu-only, RefeshPushItem may add an offer button or clear
    /// isNeedPush, and the model and text then follow the final isNeedPush and curPushType.
    /// </summary>
    public override void _OnEnable()
    {
        base._OnEnable();

        if (isNeedPush)
        {
            RefeshBtnState(menuBtnObj);
        }
        else
        {
            RefeshBtnState(menuBtnObj);
        }

        RefeshPushItem();

        RefeshModel();

        RefeshPushText();
    }

    public void Init()
    {

    }

    public void RefeshModel()
    {
        InitModel();
    }

    /// <summary>
    /// InitPushId must run before both list builders, because they test petData, equipData and the
    /// others, which InitPushId loads.
    /// </summary>
    public void InitPush()
    {
        InitId();

        InitPushId();

        RefeshOneKeyUpGradePushItem();

        RefeshOneKeyEvelutionPushItem();
    }

    /// <summary>
    /// Reads the owned selections; equipment becomes -1 when the role has none equipped, and the
    /// wing becomes -1 when the role's wing is not owned.
    /// </summary>
    private void InitId()
    {
        curRoleId = DataManager.getDataCurrent(UDataType.role);
        curPetId = DataManager.getDataCurrent(UDataType.pet);
        curMountId = DataManager.getDataCurrent(UDataType.mount);
        curEquipId = DataManagerRole.getEquipCurrent(DataManagerRole.getDataByID(curRoleId)) == null ? -1 : DataManagerRole.getEquipCurrent(DataManagerRole.getDataByID(curRoleId)).id;
        curWingId = DataManager.isGet(DataManagerRole.getWing(DataManagerRole.getDataByID(curRoleId))) ? DataManagerRole.getWing(DataManagerRole.getDataByID(curRoleId)).id : -1;
    }

    /// <summary>
    /// Fills every missing slot with an item the player can buy and marks that type as a buy
    /// candidate, then loads config data for all five ids so later steps can test levels and build
    /// pay items.
    /// </summary>
    private void InitPushId()
    {
        if (curPetId < 0)
        {
            // Only unowned pets whose id equals their getPetCurrent entry are eligible; a random
            // one of them becomes the offered pet.
            var petDataLst = DataManagerPetConfig.getDataByCondition((UDataPetConfig _petdata) =>
            {
                if (!DataManager.isGet(_petdata) && _petdata.id == DataManagerPetConfig.getPetCurrent(_petdata).id)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });
            int petRandom = UnityEngine.Random.Range(0, petDataLst.Count);
            curPetId = petDataLst[petRandom].id;
            pushBuyTypeLst.Add(UDataType.pet);
        }

        if (curMountId < 0)
        {
            // Any mount the player does not own is eligible; one is chosen at random.
            var mountDataLst = DataManagerMount.getDataByCondition((UDataMountConfig _mountData) =>
            {
                if (DataManager.isGet(_mountData))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            });

            int mountRandom = UnityEngine.Random.Range(0, mountDataLst.Count);
            curMountId = mountDataLst[mountRandom].id;
            pushBuyTypeLst.Add(UDataType.mount);
        }

        if (curWingId < 0)
        {
            // A missing wing is replaced by the role's own wing, so the offer is always that
            // role's wing.
            curWingId = DataManagerRole.getWing(DataManagerRole.getDataByID(curRoleId)).id;
            pushBuyTypeLst.Add(UDataType.wing);
        }

        if (curEquipId < 0)
        {
            // A missing equipment slot takes the role's first listed equipment.
            curEquipId = DataManagerRole.getEquips(DataManagerRole.getDataByID(curRoleId))[0].id;
            pushBuyTypeLst.Add(UDataType.equip);
        }

        roleData = DataManagerRole.getDataByID(curRoleId);
        petData = DataManagerPetConfig.getDataByID(curPetId);
        mountData = DataManagerMount.getDataByID(curMountId);
        equipData = DataManagerEquip.getDataByID(curEquipId);
        wingData = DataManagerWing.getDataByID(curWingId);
    }

    /// <summary>
    /// Adds equipment and pet as evolve candidates only when they are at max level and still below
    /// evolution 2; for example, a max-level pet at evolution 1 qualifies, but one at evolution 2
    /// does not.
    /// </summary>
    private void RefeshOneKeyEvelutionPushItem()
    {
        if (DataManager.isMaxLevel(equipData) && equipData.evolution < 2)
        {
            pushOneKeyEvelutionTypeLst.Add(UDataType.equip);
        }

        if (DataManager.isMaxLevel(petData) && petData.evolution < 2)
        {
            pushOneKeyEvelutionTypeLst.Add(UDataType.pet);

        }
    }

    /// <summary>
    /// Adds each type that is not yet at max level as a level-up candidate, in the order pet,
    /// mount, equipment, wing, role.
    /// </summary>
    private void RefeshOneKeyUpGradePushItem()
    {
        AddOneKeyUpGradePushLst(!DataManager.isMaxLevel(petData), UDataType.pet);
        AddOneKeyUpGradePushLst(!DataManager.isMaxLevel(mountData), UDataType.mount);
        AddOneKeyUpGradePushLst(!DataManager.isMaxLevel(equipData), UDataType.equip);
        AddOneKeyUpGradePushLst(!DataManager.isMaxLevel(wingData), UDataType.wing);
        AddOneKeyUpGradePushLst(!DataManager.isMaxLevel(roleData), UDataType.role);
    }

    /// <summary>
    /// canLevelUp is true when the item is not yet at max level. Contains keeps each type from being
    /// queued twice.
    /// </summary>
    public void AddOneKeyUpGradePushLst(bool canLevelUp, UDataType dataType)
    {
        if (canLevelUp && !pushOneKeyPushTypeLst.Contains(dataType))
        {
            pushOneKeyPushTypeLst.Add(dataType);
        }
    }

    /// <summary>
    /// Chooses the single offer to show. A stored push id takes priority over the candidate lists;
    /// otherwise the first non-empty list supplies a random entry. If every list is empty, no offer
    /// is shown.
    /// </summary>
    private void RefeshPushItem()
    {
        if (!isNeedPush)
        {
            return;
        }

        // A value other than -1 under this key means a specific buy offer was stored; its type
        // comes from a second stored string.
        if (UPlayerUtils.GetInt("KaiJiaGamePushId", -1) != -1)
        {
            string pushTypeId = UPlayerUtils.GetString("KaiJiaGamePushType", "-1");
            // Only "1" (equipment) and "2" (pet) are mapped; any other string leaves curPushType
            // at its previous value.
            switch (pushTypeId)
            {
                case "1":
                    curPushType = UDataType.equip;
                    break;
                case "2":
                    curPushType = UDataType.pet;
                    break;
            }

            RefeshBuyPushItem(curPushType);
            RefeshBtnState(menuBtnObj, buyBtnObj);
        }
        else
        {
            if (pushBuyTypeLst.Count > 0)
            {
                int random = UnityEngine.Random.Range(0, pushBuyTypeLst.Count);
                RefeshBuyPushItem(pushBuyTypeLst[random]);
                // The same random index picks both the configured item and curPushType, so the
                // button and the click handler refer to the same type.
                curPushType = pushBuyTypeLst[random];

                RefeshBtnState(menuBtnObj, buyBtnObj);
            }
            else if (pushOneKeyPushTypeLst.Count > 0)
            {
                int random = UnityEngine.Random.Range(0, pushOneKeyPushTypeLst.Count);

                RefeshOneKeyPushItem(pushOneKeyPushTypeLst[random]);
                curPushType = pushOneKeyPushTypeLst[random];

                RefeshBtnState(menuBtnObj, oneKeyUpGradeBtnObj);
            }
            else if (pushOneKeyEvelutionTypeLst.Count > 0)
            {
                int random = UnityEngine.Random.Range(0, pushOneKeyEvelutionTypeLst.Count);

                // curPushType is set before the call here because the evolve config uses it as its
                // argument.
                curPushType = pushOneKeyEvelutionTypeLst[random];
                RefeshOneKeyEvelutionPushItem(curPushType);

                RefeshBtnState(menuBtnObj, oneKeyEvelutionBtnObj);
            }
            else
            {
                // With nothing to offer, clearing the flag makes the text, menu position and model
                // fall back to the no-offer layout.
                isNeedPush = false;
            }
        }
    }

    /// <summary>
    /// Moves the pet or equipment data forward one evolution step and prices that step, so the
    /// following payment buys the next stage and not the current one.
    /// </summary>
    private void RefeshOneKeyEvelutionPushItem(UDataType dataType)
    {
        switch (dataType)
        {
            case UDataType.pet:
                petData = DataManagerPetConfig.getPetByEvolution(petData, petData.evolution + 1);
                curPetId = petData.id;
                // The availability lambda reads the petData field each time it runs, not a copy,
                // so later reassignments of petData change what it checks.
                oneKeyEvelutionBtnPayButtonConfig.init(
                    DataManager.getPayItem(petData, UDealPayReason.Buy, 1),
                    () => { return !DataManager.isMaxLevel(petData); },
                    "一键进化",
                    null,
                    TypeButtonPay.GetFree);
                break;
            case UDataType.equip:
                curEquipId = equipData.id;
                equipData = DataManagerEquip.getEquipByIndex(equipData, DataManagerEquip.getEquipIndex(equipData) + 1);
                oneKeyEvelutionBtnPayButtonConfig.init(
                                           DataManager.getPayItem(equipData, UDealPayReason.Buy, 1),
                                           () => { return !DataManager.isMaxLevel(equipData); },
                                           "一键进化",
                                           null,
                                           TypeButtonPay.GetFree);
                break;
        }

    }

    /// <summary>
    /// Sets up the buy button for the chosen type; its availability check stays true only while
    /// that item is not owned. Role has no case here because role is never added to the buy list.
    /// </summary>
    private void RefeshBuyPushItem(UDataType dataType)
    {
        switch (dataType)
        {
            case UDataType.pet:
                buyPushPayButtonConfig.init(
                           DataManager.getPayItem(petData, UDealPayReason.Buy),
                           () => { return !DataManager.isGet(petData); },
                           "购 买");
                break;
            case UDataType.mount:
                buyPushPayButtonConfig.init(
                           DataManager.getPayItem(mountData, UDealPayReason.Buy),
                           () => { return !DataManager.isGet(mountData); },
                           "购 买");
                break;
            case UDataType.equip:
                buyPushPayButtonConfig.init(
                           DataManager.getPayItem(equipData, UDealPayReason.Buy),
                           () => { return !DataManager.isGet(equipData); },
                           "购 买");
                break;
            case UDataType.wing:
                buyPushPayButtonConfig.init(
                          DataManager.getPayItem(wingData, UDealPayReason.Buy),
                          () => { return !DataManager.isGet(wingData); },
                          "购 买");
                break;
        }
    }

    /// <summary>
    /// Hides all six buttons and then shows only those passed in, so each caller lists exactly the
    /// visible set; a call with no arguments leaves every button hidden.
    /// </summary>
    private void RefeshBtnState(params GameObject[] shownButtons)
    {
        buyBtnObj.SetActive(false);
        maxLevelBtnObj.SetActive(false);
        menuBtnObj.SetActive(false);
        oneKeyEvelutionBtnObj.SetActive(false);
        oneKeyUpGradeBtnObj.SetActive(false);
        restartBtnObj.SetActive(false);

        for (int i = 0; i < shownButtons.Length; i++)
        {
            shownButtons[i].SetActive(true);
        }
    }

    /// <summary>
    /// Sets up the level-to-max button with an UpgradeFree pay item; its availability check stays
    /// true until the item reaches max level.
    /// </summary>
    private void RefeshOneKeyPushItem(UDataType dataType)
    {
        switch (dataType)
        {
            case UDataType.pet:
                oneKeyPushPayButtonConfig.init(
                     DataManager.getPayItem(petData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(petData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);
                break;
            case UDataType.mount:
                // Mounts are checked with IsMaxLevelMountAll and get their own label, unlike the
                // single isMaxLevel test used for the other types.
                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(mountData, UDealPayReason.UpgradeFree),
                    () => { return !DataManagerMount.IsMaxLevelMountAll(mountData); },
                    "一键喂养",
                    null,
                    TypeButtonPay.GetFree);
                break;
            case UDataType.equip:
                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(equipData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(equipData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);
                break;
            case UDataType.wing:
                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(wingData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(wingData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);
                break;
            case UDataType.role:
                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(roleData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(roleData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);
                break;
        }
    }

    /// <summary>
    /// Charges for the offered item with the Buy reason; the panel refreshes only when the callback
    /// reports a confirmed payment, so a cancelled payment leaves the buttons unchanged.
    /// </summary>
    public void OnBuyBtnClick()
    {
        switch (curPushType)
        {
            case UDataType.pet:
                DataManager.dealPay(petData, UDealPayReason.Buy, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterBuy();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.mount:
                DataManager.dealPay(mountData, UDealPayReason.Buy, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterBuy();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.wing:
                DataManager.dealPay(wingData, UDealPayReason.Buy, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterBuy();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.equip:
                DataManager.dealPay(equipData, UDealPayReason.Buy, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterBuy();
                    }
                }, PagesId.失败界面);
                break;
        }
    }

    public void OnOneKeyUpGradeBtnClick()
    {
        switch (curPushType)
        {
            case UDataType.pet:
                DataManager.dealPay(petData, UDealPayReason.UpgradeFree, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyUpGrade();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.mount:
                DataManager.dealPay(mountData, UDealPayReason.UpgradeFree, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyUpGrade();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.wing:
                DataManager.dealPay(wingData, UDealPayReason.UpgradeFree, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyUpGrade();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.equip:
                DataManager.dealPay(equipData, UDealPayReason.UpgradeFree, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyUpGrade();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.role:
                DataManager.dealPay(roleData, UDealPayReason.UpgradeFree, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyUpGrade();
                    }
                }, PagesId.失败界面);
                break;
        }
    }

    /// <summary>
    /// Uses the Buy reason because the evolve button was priced with getPayItem(..., Buy, 1) on the
    /// already-advanced pet or equipment data.
    /// </summary>
    public void OnOneKeyEvelutionBtnClick()
    {
        switch (curPushType)
        {
            case UDataType.pet:
                DataManager.dealPay(petData, UDealPayReason.Buy, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyEvelution();
                    }
                }, PagesId.失败界面);
                break;
            case UDataType.equip:
                DataManager.dealPay(equipData, UDealPayReason.Buy, (bool isConfirm) =>
                {
                    if (isConfirm)
                    {
                        RefeshAfterOneKeyEvelution();
                    }
                }, PagesId.失败界面);
                break;
        }
    }

    /// <summary>
    /// After a purchase, replaces the buy button with the level-to-max offer for the same item,
    /// keeping the menu button.
    /// </summary>
    public void RefeshAfterBuy()
    {
        RefeshBtnState(menuBtnObj, oneKeyUpGradeBtnObj);

        switch (curPushType)
        {
            case UDataType.pet:

                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(petData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(petData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);

                break;
            case UDataType.mount:

                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(mountData, UDealPayReason.UpgradeFree),
                    () => { return !DataManagerMount.IsMaxLevelMountAll(mountData); },
                    "一键喂养",
                    null,
                    TypeButtonPay.GetFree);

                break;
            case UDataType.wing:

                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(wingData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(wingData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);
                break;
            case UDataType.equip:

                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(equipData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(equipData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);

                break;
        }
    }

    /// <summary>
    /// After leveling to max, offers evolution when a further stage exists; otherwise it shows the
    /// max-level button. Mount, wing and role have no evolution step here and always end at max
    /// level.
    /// </summary>
    public void RefeshAfterOneKeyUpGrade()
    {
        switch (curPushType)
        {
            case UDataType.pet:
                // Evolution 2 is treated as the last stage; below it, the data moves to the next
                // evolution and the evolve button is priced for that stage.
                if (petData.evolution == 2)
                {
                    RefeshBtnState(menuBtnObj, maxLevelBtnObj);
                }
                else
                {
                    RefeshBtnState(menuBtnObj, oneKeyEvelutionBtnObj);

                    petData = DataManagerPetConfig.getPetByEvolution(petData, petData.evolution + 1);
                    curPetId = petData.id;
                    oneKeyEvelutionBtnPayButtonConfig.init(
                                               DataManager.getPayItem(petData, UDealPayReason.Buy, 1),
                                               () => { return !DataManager.isMaxLevel(petData); },
                                               "一键进化",
                                               null,
                                               TypeButtonPay.GetFree);
                }

                break;
            case UDataType.mount:
                RefeshBtnState(menuBtnObj, maxLevelBtnObj);
                break;
            case UDataType.wing:
                RefeshBtnState(menuBtnObj, maxLevelBtnObj);
                break;
            case UDataType.equip:
                // Equipment uses its index instead: index 2 ends the chain, and a lower index
                // advances equipData to index + 1.
                if (DataManagerEquip.getEquipIndex(equipData) == 2)
                {
                    RefeshBtnState(menuBtnObj, maxLevelBtnObj);
                }
                else
                {
                    RefeshBtnState(menuBtnObj, oneKeyEvelutionBtnObj);
                    curEquipId = equipData.id;
                    equipData = DataManagerEquip.getEquipByIndex(equipData, DataManagerEquip.getEquipIndex(equipData) + 1);
                    oneKeyEvelutionBtnPayButtonConfig.init(
                                               DataManager.getPayItem(equipData, UDealPayReason.Buy, 1),
                                               () => { return !DataManager.isMaxLevel(equipData); },
                                               "一键进化",
                                               null,
                                               TypeButtonPay.GetFree);
                }
                break;
            case UDataType.role:
                RefeshBtnState(menuBtnObj, maxLevelBtnObj);
                break;
        }
    }

    /// <summary>
    /// After evolving, offers leveling the new stage to max, which gives the loop upgrade, then
    /// evolve, then upgrade, until RefeshAfterOneKeyUpGrade reaches the last stage.
    /// </summary>
    public void RefeshAfterOneKeyEvelution()
    {
        RefeshBtnState(menuBtnObj, oneKeyUpGradeBtnObj);

        switch (curPushType)
        {
            case UDataType.pet:

                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(petData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(petData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);

                break;
            case UDataType.equip:

                oneKeyPushPayButtonConfig.init(
                    DataManager.getPayItem(equipData, UDealPayReason.UpgradeFree),
                    () => { return !DataManager.isMaxLevel(equipData); },
                    "一键满级",
                    null,
                    TypeButtonPay.GetFree);

                break;
        }
    }

    /// <summary>
    /// Asks modelParent to load a preview by sending "Init" with an "&lt;id&gt;/&lt;folder&gt;"
    /// string, for example "5/pet" when curPetId is 5. DontRequireReceiver means no error occurs if
    /// nothing handles the message.
    /// </summary>
    private void InitModel()
    {
        if (isNeedPush)
        {
            switch (curPushType)
            {
                case UDataType.wing:
                    // Wing and equipment are shown at role scale, unlike pet and mount, which have
                    // their own scales.
                    modelParent.SendMessage("Init", curWingId + "/Wing", SendMessageOptions.DontRequireReceiver);
                    modelParent.localScale = roleModelScale;
                    break;
                case UDataType.pet:
                    modelParent.SendMessage("Init", curPetId + "/pet", SendMessageOptions.DontRequireReceiver);
                    modelParent.localScale = petModelScale;
                    break;
                case UDataType.mount:
                    modelParent.SendMessage("Init", curMountId + "/Driver", SendMessageOptions.DontRequireReceiver);
                    modelParent.localScale = mountModelScale;
                    break;
                case UDataType.equip:
                    modelParent.SendMessage("Init", curEquipId + "/equipment", SendMessageOptions.DontRequireReceiver);
                    modelParent.localScale = roleModelScale;
                    break;
                case UDataType.role:
                    // The role preview uses the role id from UGameDataManager, not curRoleId.
                    modelParent.SendMessage("Init", UGameDataManager.getVali(GameData.Role_Id) + "/role", SendMessageOptions.DontRequireReceiver);
                    modelParent.localScale = roleModelScale;
                    break;
            }
        }
        else
        {
            // Without an offer the panel always shows the current role.
            modelParent.SendMessage("Init", UGameDataManager.getVali(GameData.Role_Id) + "/role", SendMessageOptions.DontRequireReceiver);
            modelParent.localScale = roleModelScale;
        }
    }

    /// <summary>
    /// Attaches a model under parent with the parent's layer and resets its local position,
    /// rotation and scale; a null model is ignored.
    /// </summary>
    protected void SetModelInfo(GameObject model, Transform parent)
    {
        if (model == null)
        {
            return;
        }
        int gameLayer = parent.gameObject.layer;
        HowinMonoUtil.SetLayer(model, gameLayer);
        model.transform.parent = parent;
        model.transform.localPosition = Vector3.zero;
        model.transform.localEulerAngles = Vector3.zero;
        model.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Hides the result panel, stores the flag that asks for background music, and ends the game
    /// with arguments (0, 2) before logging the button press.
    /// </summary>
    public void OnMenuBtnClick()
    {
        UPanelBase<UIGameResult>.Instance.HidePanelSelf(true);
        UPlayerUtils.Save("IsNeedPlayBgm", 1);
        ModelLevelUIController.ModelLevelImpl.OnGameOver(0, 2);

        USDKUtils.ULogSender.SendPageLog(false, "TaskFailUI", "MenuBtn", "失败返回主界面");
    }

    /// <summary>
    /// Makes the same calls as the menu button, with only the log's button name and description
    /// changed.
    /// </summary>
    public void OnRestartBtnClick()
    {
        UPanelBase<UIGameResult>.Instance.HidePanelSelf(true);
        UPlayerUtils.Save("IsNeedPlayBgm", 1);
        ModelLevelUIController.ModelLevelImpl.OnGameOver(0, 2);
        USDKUtils.ULogSender.SendPageLog(false, "TaskFailUI", "RestartBtn", "失败返回关卡选择界面");
    }

    /// <summary>
    /// Shows as many stars as the stored "KaiJiaCurStar" count; with 3 icons and a count of 2,
    /// icons 0 and 1 are on and icon 2 is off.
    /// </summary>
    public void RefeshStar()
    {
        starNum = UPlayerUtils.GetInt("KaiJiaCurStar", 0);
        // Converts the 1-based game level into a config id by offsetting from the table's first
        // id, so level 1 maps to getIDStart().
        levelData = DataManagerLevel.getDataByID(UGameDataManager.getVali(GameData.GameLevel_Id) - 1 + DataManagerLevel.getIDStart());
        for (int i = 0; i < starObjLst.Count; i++)
        {
            if (i >= starNum || starNum == 0)
            {
                starObjLst[i].SetActive(false);
            }
            else
            {
                starObjLst[i].SetActive(true);
            }
        }
    }

}
