using UTools;
using UnityEngine;

/// <summary>
/// 翅膀
/// </summary>
public class UDataWingsConfig:UDataBase
{
    /// <summary>
    /// Each constant is the column key that InitValues registers its field under.
    /// </summary>
    public const string icon_翅膀图标 = "icon";
    public const string Model_翅膀模型 = "Model";
    /// <summary>
    /// Pinji is a string, so the grade is registered as it is, not parsed as a number.
    /// </summary>
    public const string Pinji_品级 = "Pinji";
    public const string attack_攻击力 = "attack";
    public const string attackInc_攻击力成长值 = "attackInc";
    public const string deftend_防御力 = "deftend";
    public const string deftendInc_防御力成长值 = "deftendInc";
    public const string hp_血量 = "hp";
    public const string hpInc_血量成长值 = "hpInc";
    public const string attackMax_攻击上限 = "attackMax";
    public const string deftendMax_防御上限 = "deftendMax";
    public const string HpMax_血量上限 = "HpMax";
    public const string describe_描述 = "describe";
    public const string levelMax_最大等级 = "levelMax";
    /// <summary>
    /// Inclusive ID bounds for wing records, 9001 to 9999.
    /// </summary>
    public const int MIN_ID = 9001;
    public const int MAX_ID = 9999;

		/// <summary>
		/// 翅膀图标
		/// </summary>
    private string m_icon;
		/// <summary>
		/// 翅膀模型
		/// </summary>
    private string m_Model;
		/// <summary>
		/// 品级
		/// </summary>
    private string m_Pinji;
		/// <summary>
		/// 攻击力
		/// </summary>
    private int m_attack;
		/// <summary>
		/// 攻击力成长值
		/// </summary>
    private int m_attackInc;
		/// <summary>
		/// 防御力
		/// </summary>
    private int m_deftend;
		/// <summary>
		/// 防御力成长值
		/// </summary>
    private int m_deftendInc;
		/// <summary>
		/// 血量
		/// </summary>
    private int m_hp;
		/// <summary>
		/// 血量成长值
		/// </summary>
    private int m_hpInc;
		/// <summary>
		/// 攻击上限
		/// </summary>
    private int m_attackMax;
		/// <summary>
		/// 防御上限
		/// </summary>
    private int m_deftendMax;
		/// <summary>
		/// 血量上限
		/// </summary>
    private int m_HpMax;		
        /// <summary>
		/// 描述
		/// </summary>
    private string m_describe;
		/// <summary>
		/// 最大等级
		/// </summary>
    private int m_levelMax;

		/// <summary>
		/// 翅膀图标
		/// </summary>
		public string icon { get{return m_icon;} set{m_icon = value;} }
		/// <summary>
		/// 翅膀模型
		/// </summary>
		public string Model { get{return m_Model;} set{m_Model = value;} }
		/// <summary>
		/// 品级
		/// </summary>
		public string Pinji { get{return m_Pinji;} set{m_Pinji = value;} }
		/// <summary>
		/// 攻击力
		/// </summary>
		public int attack { get{return m_attack;} set{m_attack = value;} }
		/// <summary>
		/// 攻击力成长值
		/// </summary>
		public int attackInc { get{return m_attackInc;} set{m_attackInc = value;} }
		/// <summary>
		/// 防御力
		/// </summary>
		public int deftend { get{return m_deftend;} set{m_deftend = value;} }
		/// <summary>
		/// 防御力成长值
		/// </summary>
		public int deftendInc { get{return m_deftendInc;} set{m_deftendInc = value;} }
		/// <summary>
		/// 血量
		/// </summary>
		public int hp { get{return m_hp;} set{m_hp = value;} }
		/// <summary>
		/// 血量成长值
		/// </summary>
		public int hpInc { get{return m_hpInc;} set{m_hpInc = value;} }
		/// <summary>
		/// 攻击上限
		/// </summary>
		public int attackMax { get{return m_attackMax;} set{m_attackMax = value;} }
		/// <summary>
		/// 防御上限
		/// </summary>
		public int deftendMax { get{return m_deftendMax;} set{m_deftendMax = value;} }
		/// <summary>
		/// 血量上限
		/// </summary>
		public int HpMax { get{return m_HpMax;} set{m_HpMax = value;} }	
		/// <summary>
		/// 描述
		/// </summary>
		public string describe { get{return m_describe;} set{m_describe = value;} }
		/// <summary>
		/// 最大等级
		/// </summary>
		public int levelMax { get{return m_levelMax;} set{m_levelMax = value;} }
	/// <summary>
	/// 初始化所有数据
	/// </summary>
	public override void InitValues() {
        // Keys are registered in the same order the fields are declared, with id and name written
        // first.
        AddValue("id", this.id.ToString());
        AddValue("name", this.name);
        AddValue(icon_翅膀图标, this.icon);
        AddValue(Model_翅膀模型, this.Model);
        AddValue(Pinji_品级, this.Pinji);
        // Every int stat goes in through ToString, so an unset stat is registered as "0" and never
        // as an empty string.
        AddValue(attack_攻击力, this.attack.ToString());
        // The base stat, its growth value and its cap are three separate keys; nothing here
        // combines them or applies the cap, for example a base of 10 with growth 2 still registers
        // just "10" and "2".
        AddValue(attackInc_攻击力成长值, this.attackInc.ToString());
        AddValue(deftend_防御力, this.deftend.ToString());
        AddValue(deftendInc_防御力成长值, this.deftendInc.ToString());
        AddValue(hp_血量, this.hp.ToString());
        AddValue(hpInc_血量成长值, this.hpInc.ToString());
        AddValue(attackMax_攻击上限, this.attackMax.ToString());
        AddValue(deftendMax_防御上限, this.deftendMax.ToString());
        // The key text is "HpMax" with a capital H, while the base and growth keys use a lowercase
        // "hp".
        AddValue(HpMax_血量上限, this.HpMax.ToString());
        AddValue(describe_描述, this.describe);
        // levelMax is registered last, as an int string, after the string describe field.
        AddValue(levelMax_最大等级, this.levelMax.ToString());
    }
}
