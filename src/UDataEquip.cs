/*
 * Describes one equipment record with twenty-one fields of string, int and float type. Each
 * property is a plain get/set over a private field. InitValues passes _ID, _Name and then every
 * field to AddValue under its key constant, converting numbers with ToString.
 */
using UnityEngine;

public class UDataEquip : UDataBase
{
    /// <summary>
    /// Key strings are the part of each name before the first underscore, so AddValue sees "attack"
    /// and not the Chinese tag. Editing a string changes the key, while renaming the constant does
    /// not.
    /// </summary>
    public const string icon_装备Logo = "icon";
    public const string parts_parts = "parts";
    public const string pinji_装备品质 = "pinji";
    public const string level_装备等级 = "level";
    public const string describe_装备描述 = "describe";
    public const string attack_攻击力 = "attack";
    public const string attackInc_攻击力成长值 = "attackInc";
    public const string hp_血量 = "hp";
    public const string hpInc_血量成长值 = "hpInc";
    public const string defence_防御力 = "defence";
    public const string defenceInc_防御力成长值 = "defenceInc";
    public const string dodge_闪避能力 = "dodge";
    public const string dodgeInc_闪避能力成长值 = "dodgeInc";
    public const string critChance_致命一击 = "critChance";
    public const string critChanceInc_致命一击成长值 = "critChanceInc";
    public const string attackMax_攻击上限 = "attackMax";
    public const string critMax_致命上限 = "critMax";
    public const string evolution_进化 = "evolution";
    public const string Model_装备模型 = "Model";
    public const string levelMax_最大等级 = "levelMax";
    public const string SkillID_对应技能 = "SkillID";
    public override void InitValues()
    {
        // _ID and _Name are not declared here and are passed first. The remaining pairs follow the
        // order of the constant list above.
        AddValue(_ID, id.ToString());
        AddValue(_Name, name);
        AddValue(icon_装备Logo, icon);
        AddValue(parts_parts, parts.ToString());
        // pinji is a string in this type and is passed unconverted, while UDatabuildConfig stores
        // its pinji as an int; both use the key "pinji".
        AddValue(pinji_装备品质, pinji);
        AddValue(level_装备等级, level.ToString());
        AddValue(describe_装备描述, describe);
        // The float fields are formatted by float.ToString(), which follows the current culture,
        // so 1.5 may become "1,5" on a machine whose locale uses a comma.
        AddValue(attack_攻击力, attack.ToString());
        AddValue(attackInc_攻击力成长值, attackInc.ToString());
        AddValue(hp_血量, hp.ToString());
        AddValue(hpInc_血量成长值, hpInc.ToString());
        AddValue(defence_防御力, defence.ToString());
        AddValue(defenceInc_防御力成长值, defenceInc.ToString());
        AddValue(dodge_闪避能力, dodge.ToString());
        AddValue(dodgeInc_闪避能力成长值, dodgeInc.ToString());
        AddValue(critChance_致命一击, critChance.ToString());
        AddValue(critChanceInc_致命一击成长值, critChanceInc.ToString());
        // attackMax is an int while attack beside it is a float, so a value of 100 is passed as
        // "100" and never with a fraction.
        AddValue(attackMax_攻击上限, attackMax.ToString());
        AddValue(critMax_致命上限, critMax.ToString());
        AddValue(evolution_进化, evolution.ToString());
        // Model and icon are strings passed as they are, so an unset one reaches AddValue as null.
        AddValue(Model_装备模型, Model);
        AddValue(levelMax_最大等级, levelMax.ToString());
        AddValue(SkillID_对应技能, SkillID.ToString());
    }

    public string icon
    {
        get { return icon_装备Logo_string; }
        set { icon_装备Logo_string = value; }
    }
    public int parts
    {
        get { return parts_parts_int; }
        set { parts_parts_int = value; }
    }
    public string pinji
    {
        get { return pinji_装备品质_string; }
        set { pinji_装备品质_string = value; }
    }
    public int level
    {
        get { return level_装备等级_int; }
        set { level_装备等级_int = value; }
    }
    public string describe
    {
        get { return describe_装备描述_string; }
        set { describe_装备描述_string = value; }
    }
    public float attack
    {
        get { return attack_攻击力_float; }
        set { attack_攻击力_float = value; }
    }
    public float attackInc
    {
        get { return attackInc_攻击力成长值_float; }
        set { attackInc_攻击力成长值_float = value; }
    }
    public int hp
    {
        get { return hp_血量_int; }
        set { hp_血量_int = value; }
    }
    public int hpInc
    {
        get { return hpInc_血量成长值_int; }
        set { hpInc_血量成长值_int = value; }
    }
    public float defence
    {
        get { return defence_防御力_float; }
        set { defence_防御力_float = value; }
    }
    public float defenceInc
    {
        get { return defenceInc_防御力成长值_float; }
        set { defenceInc_防御力成长值_float = value; }
    }
    public float dodge
    {
        get { return dodge_闪避能力_float; }
        set { dodge_闪避能力_float = value; }
    }
    public float dodgeInc
    {
        get { return dodgeInc_闪避能力成长值_float; }
        set { dodgeInc_闪避能力成长值_float = value; }
    }
    public float critChance
    {
        get { return critChance_致命一击_float; }
        set { critChance_致命一击_float = value; }
    }
    public float critChanceInc
    {
        get { return critChanceInc_致命一击成长值_float; }
        set { critChanceInc_致命一击成长值_float = value; }
    }
    public int attackMax
    {
        get { return attackMax_攻击上限_int; }
        set { attackMax_攻击上限_int = value; }
    }
    public float critMax
    {
        get { return critMax_致命上限_float; }
        set { critMax_致命上限_float = value; }
    }
    public int evolution
    {
        get { return evolution_进化_int; }
        set { evolution_进化_int = value; }
    }
    public string Model
    {
        get { return Model_装备模型_string; }
        set { Model_装备模型_string = value; }
    }
    public int levelMax
    {
        get { return levelMax_最大等级_int; }
        set { levelMax_最大等级_int = value; }
    }
    public int SkillID
    {
        get { return SkillID_对应技能_int; }
        set { SkillID_对应技能_int = value; }
    }
    /// <summary>
    /// Numeric backing fields default to 0 and strings to null until a setter runs, and those
    /// defaults are what InitValues passes.
    /// </summary>
    private string icon_装备Logo_string;
    private int parts_parts_int;
    private string pinji_装备品质_string;
    private int level_装备等级_int;
    private string describe_装备描述_string;
    private float attack_攻击力_float;
    private float attackInc_攻击力成长值_float;
    private int hp_血量_int;
    private int hpInc_血量成长值_int;
    private float defence_防御力_float;
    private float defenceInc_防御力成长值_float;
    private float dodge_闪避能力_float;
    private float dodgeInc_闪避能力成长值_float;
    private float critChance_致命一击_float;
    private float critChanceInc_致命一击成长值_float;
    private int attackMax_攻击上限_int;
    private float critMax_致命上限_float;
    private int evolution_进化_int;
    private string Model_装备模型_string;
    private int levelMax_最大等级_int;
    private int SkillID_对应技能_int;
    /// <summary>
    /// The shown record types' ID bounds do not overlap: this type's 4000 to 4998 sits apart from
    /// UDataBuff's 3000 to 3998.
    /// </summary>
    public const int MIN_ID = 4000;
    public const int MAX_ID = 4998;
}
