/*
 * Describes one level-config record of nine int fields and one string. InitValues passes _ID and
 * then each field to AddValue under its key constant, converting ints with ToString.
 */
using UnityEngine;

public class UDataFitLevelConfig : UDataBase
{
    public override void InitValues()
    {
        // No _Name pair is added for this type, unlike the buff, enum, equip and build records, so
        // any name it holds is not passed to AddValue.
        AddValue(_ID, id.ToString());
        AddValue(needExp_升级经验, needExp.ToString());
        AddValue(maxPhysical_最大体力, maxPhysical.ToString());
        AddValue(fitCost_锻炼消耗, fitCost.ToString());
        AddValue(fitTime_锻炼时长, fitTime.ToString());
        AddValue(fitExp_锻炼经验, fitExp.ToString());
        AddValue(learnCost_学习消耗, learnCost.ToString());
        AddValue(learnExp_学习经验, learnExp.ToString());
        AddValue(bonusAdd_积分加成, bonusAdd.ToString());
        AddValue(coinsAdd_金币加成, coinsAdd.ToString());
        // upgradeCost is the only string here and is passed as it is, so its text is whatever was
        // set, or null if nothing was.
        AddValue(upgradeCost_升级消耗, upgradeCost);
    }

    public int needExp
    {
        get { return needExp_升级经验_int; }
        set { needExp_升级经验_int = value; }
    }
    public int maxPhysical
    {
        get { return maxPhysical_最大体力_int; }
        set { maxPhysical_最大体力_int = value; }
    }
    public int fitCost
    {
        get { return fitCost_锻炼消耗_int; }
        set { fitCost_锻炼消耗_int = value; }
    }
    public int fitTime
    {
        get { return fitTime_锻炼时长_int; }
        set { fitTime_锻炼时长_int = value; }
    }
    public int fitExp
    {
        get { return fitExp_锻炼经验_int; }
        set { fitExp_锻炼经验_int = value; }
    }
    public int learnCost
    {
        get { return learnCost_学习消耗_int; }
        set { learnCost_学习消耗_int = value; }
    }
    public int learnExp
    {
        get { return learnExp_学习经验_int; }
        set { learnExp_学习经验_int = value; }
    }
    public int bonusAdd
    {
        get { return bonusAdd_积分加成_int; }
        set { bonusAdd_积分加成_int = value; }
    }
    public int coinsAdd
    {
        get { return coinsAdd_金币加成_int; }
        set { coinsAdd_金币加成_int = value; }
    }
    public string upgradeCost
    {
        get { return upgradeCost_升级消耗_string; }
        set { upgradeCost_升级消耗_string = value; }
    }


    /// <summary>
    /// Key strings are the identifier's leading English part, so fitTime_锻炼时长 gives "fitTime".
    /// These strings, not the identifiers, are what AddValue receives.
    /// </summary>
    public const string needExp_升级经验 = "needExp";
    public const string maxPhysical_最大体力 = "maxPhysical";
    public const string fitCost_锻炼消耗 = "fitCost";
    public const string fitTime_锻炼时长 = "fitTime";
    public const string fitExp_锻炼经验 = "fitExp";
    public const string learnCost_学习消耗 = "learnCost";
    public const string learnExp_学习经验 = "learnExp";
    public const string bonusAdd_积分加成 = "bonusAdd";
    public const string coinsAdd_金币加成 = "coinsAdd";
    public const string upgradeCost_升级消耗 = "upgradeCost";
    private int needExp_升级经验_int;
    private int maxPhysical_最大体力_int;
    private int fitCost_锻炼消耗_int;
    private int fitTime_锻炼时长_int;
    private int fitExp_锻炼经验_int;
    private int learnCost_学习消耗_int;
    private int learnExp_学习经验_int;
    private int bonusAdd_积分加成_int;
    private int coinsAdd_金币加成_int;
    private string upgradeCost_升级消耗_string;
    /// <summary>
    /// Bounds 1 and 98 are the lowest of the record types shown and do not overlap those of
    /// UDataBuff, UDataEquip, UDataEnum or UDatabuildConfig.
    /// </summary>
    public const int MIN_ID = 1;
    public const int MAX_ID = 98;
}
