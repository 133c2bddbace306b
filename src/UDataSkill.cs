using UTools;
using UnityEngine;

/// <summary>
/// 技能
/// </summary>
public class UDataSkill:UDataBase
{
    /// <summary>
    /// Each constant is the column key that InitValues registers its field under, so renaming a
    /// value changes the lookup key while renaming the identifier does not.
    /// </summary>
    public const string namePic_技能名称图 = "namePic";
    public const string describe_技能描述 = "describe";
    public const string icon_技能Logo = "icon";
    public const string cd_技能CD = "cd";
    public const string durationStr_持续时间 = "durationStr";
    public const string countStr_发射数量 = "countStr";
    public const string addHp_添加血量 = "addHp";
    public const string distanceStr_发射距离 = "distanceStr";
    public const string desc_描述 = "desc";
    public const string hurtStr_技能伤害 = "hurtStr";
    public const string buffRatio_buffRatio = "buffRatio";
    /// <summary>
    /// Inclusive ID bounds for skill records, 2000 to 2998, which leaves room for 999 IDs.
    /// </summary>
    public const int MIN_ID = 2000;
    public const int MAX_ID = 2998;

		/// <summary>
		/// 技能名称图
		/// </summary>
    private string m_namePic;
		/// <summary>
		/// 技能描述
		/// </summary>
    private string m_describe;
		/// <summary>
		/// 技能Logo
		/// </summary>
    private string m_icon;
		/// <summary>
		/// 技能CD
		/// </summary>
    private string m_cd;
		/// <summary>
		/// 持续时间
		/// </summary>
    private string m_durationStr;
		/// <summary>
		/// 发射数量
		/// </summary>
    private string m_countStr;
		/// <summary>
		/// 添加血量
		/// </summary>
    private int m_addHp;
		/// <summary>
		/// 发射距离
		/// </summary>
    private string m_distanceStr;
		/// <summary>
		/// 描述
		/// </summary>
    private string m_desc;
		/// <summary>
		/// 技能伤害
		/// </summary>
    private string m_hurtStr;
		/// <summary>
		/// buffRatio
		/// </summary>
    private int m_buffRatio;

		/// <summary>
		/// 技能名称图
		/// </summary>
		public string namePic { get{return m_namePic;} set{m_namePic = value;} }
		/// <summary>
		/// 技能描述
		/// </summary>
		public string describe { get{return m_describe;} set{m_describe = value;} }
		/// <summary>
		/// 技能Logo
		/// </summary>
		public string icon { get{return m_icon;} set{m_icon = value;} }
		/// <summary>
		/// 技能CD
		/// </summary>
		public string cd { get{return m_cd;} set{m_cd = value;} }
		/// <summary>
		/// 持续时间
		/// </summary>
		public string durationStr { get{return m_durationStr;} set{m_durationStr = value;} }
		/// <summary>
		/// 发射数量
		/// </summary>
		public string countStr { get{return m_countStr;} set{m_countStr = value;} }
		/// <summary>
		/// 添加血量
		/// </summary>
		public int addHp { get{return m_addHp;} set{m_addHp = value;} }
		/// <summary>
		/// 发射距离
		/// </summary>
		public string distanceStr { get{return m_distanceStr;} set{m_distanceStr = value;} }
		/// <summary>
		/// 描述
		/// </summary>
		public string desc { get{return m_desc;} set{m_desc = value;} }
		/// <summary>
		/// 技能伤害
		/// </summary>
		public string hurtStr { get{return m_hurtStr;} set{m_hurtStr = value;} }
		/// <summary>
		/// buffRatio
		/// </summary>
		public int buffRatio { get{return m_buffRatio;} set{m_buffRatio = value;} }
	/// <summary>
	/// 初始化所有数据
	/// </summary>
	public override void InitValues() {
        // The "id" and "name" keys are written as literals, not constants, and every record class
        // registers them first in the same way.
        AddValue("id", this.id.ToString());
        AddValue("name", this.name);
        // String fields pass through unchanged, so a field left unset is registered as null rather
        // than as an empty string.
        AddValue(namePic_技能名称图, this.namePic);
        AddValue(describe_技能描述, this.describe);
        AddValue(icon_技能Logo, this.icon);
        // The cooldown, duration, count, distance and damage values are kept as strings and stored
        // as they are, with no parsing here.
        AddValue(cd_技能CD, this.cd);
        AddValue(durationStr_持续时间, this.durationStr);
        AddValue(countStr_发射数量, this.countStr);
        // Only the two integer fields go through ToString; an unset int is registered as "0".
        AddValue(addHp_添加血量, this.addHp.ToString());
        AddValue(distanceStr_发射距离, this.distanceStr);
        AddValue(desc_描述, this.desc);
        AddValue(hurtStr_技能伤害, this.hurtStr);
        AddValue(buffRatio_buffRatio, this.buffRatio.ToString());
    }
}
