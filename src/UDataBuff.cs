/*
 * Describes one buff record. Each public property is a plain get/set over a private field, and
 * InitValues hands every field to AddValue as a string under its key constant, starting with _ID
 * and _Name.
 */
using UnityEngine;

public class UDataBuff : UDataBase
{
    public override void InitValues()
    {
        // Numbers are turned into text with ToString, so a triggerRate of 25 is passed as "25".
        // The order of these calls is the order in which the pairs reach AddValue.
        AddValue(_ID, id.ToString());
        AddValue(_Name, name);
        AddValue(memo_memo, memo.ToString());
        AddValue(ani_ani, ani.ToString());
        AddValue(status_status, status.ToString());
        AddValue(triggerRate_触发概率, triggerRate.ToString());
        AddValue(attackAdd_攻击加成, attackAdd.ToString());
        AddValue(defenceAdd_防御加成, defenceAdd.ToString());
        AddValue(speedAdd_速度加成, speedAdd.ToString());
        AddValue(dodgeAdd_闪避加成, dodgeAdd.ToString());
        AddValue(critRate_必杀概率, critRate.ToString());
        // bool.ToString yields "True" or "False", and that is the text passed for isRemove.
        AddValue(isRemove_isRemove, isRemove.ToString());
        AddValue(cdTime_CD时间, cdTime.ToString());
    }

    public int memo
    {
        get { return memo_memo_int; }
        set { memo_memo_int = value; }
    }
    public int ani
    {
        get { return ani_ani_int; }
        set { ani_ani_int = value; }
    }
    public int status
    {
        get { return status_status_int; }
        set { status_status_int = value; }
    }
    public int triggerRate
    {
        get { return triggerRate_触发概率_int; }
        set { triggerRate_触发概率_int = value; }
    }
    public int attackAdd
    {
        get { return attackAdd_攻击加成_int; }
        set { attackAdd_攻击加成_int = value; }
    }
    public int defenceAdd
    {
        get { return defenceAdd_防御加成_int; }
        set { defenceAdd_防御加成_int = value; }
    }
    public int speedAdd
    {
        get { return speedAdd_速度加成_int; }
        set { speedAdd_速度加成_int = value; }
    }
    public int dodgeAdd
    {
        get { return dodgeAdd_闪避加成_int; }
        set { dodgeAdd_闪避加成_int = value; }
    }
    public int critRate
    {
        get { return critRate_必杀概率_int; }
        set { critRate_必杀概率_int = value; }
    }
    public bool isRemove
    {
        get { return isRemove_isRemove_bool; }
        set { isRemove_isRemove_bool = value; }
    }
    public int cdTime
    {
        get { return cdTime_CD时间_int; }
        set { cdTime_CD时间_int = value; }
    }



    /// <summary>
    /// Each key string is the identifier's part before the first underscore. The Chinese tag lives
    /// only in the identifier, so renaming a constant keeps the key, while editing the string
    /// changes it.
    /// </summary>
    public const string memo_memo = "memo";
    public const string ani_ani = "ani";
    public const string status_status = "status";
    public const string triggerRate_触发概率 = "triggerRate";
    public const string attackAdd_攻击加成 = "attackAdd";
    public const string defenceAdd_防御加成 = "defenceAdd";
    public const string speedAdd_速度加成 = "speedAdd";
    public const string dodgeAdd_闪避加成 = "dodgeAdd";
    public const string critRate_必杀概率 = "critRate";
    public const string isRemove_isRemove = "isRemove";
    public const string cdTime_CD时间 = "cdTime";
    /// <summary>
    /// Backing fields for the properties above. Their defaults, 0 and false, are what InitValues
    /// passes when no setter has run.
    /// </summary>
    private int memo_memo_int;
    private int ani_ani_int;
    private int status_status_int;
    private int triggerRate_触发概率_int;
    private int attackAdd_攻击加成_int;
    private int defenceAdd_防御加成_int;
    private int speedAdd_速度加成_int;
    private int dodgeAdd_闪避加成_int;
    private int critRate_必杀概率_int;
    private bool isRemove_isRemove_bool;
    private int cdTime_CD时间_int;




    public const int MIN_ID = 3000;
    public const int MAX_ID = 3998;
}
