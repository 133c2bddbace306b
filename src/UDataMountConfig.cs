/*
 * Holds one mount row: a grade, base attack, defence and hp, food and experience values for each
 * of those three stats, a model, two descriptions, a level cap, gasoline and an icon. Most numeric
 * stats come as a base value plus a matching Inc value, both stored as plain ints. InitValues
 * sends id, name and then all twenty-six fields to AddValue in declaration order, with ints as
 * text and strings unchanged.
 */
using UnityEngine;
using UTools;
using System.Linq.Expressions;

public class UDataMountConfig : UDataBase {
    #region
    /// 品级
	public const string Pinji_品级 = "Pinji"; 
    /// 攻击
	public const string attack_攻击 = "attack"; 
    /// 攻击成长值
	public const string attackInc_攻击成长值 = "attackInc"; 
    /// 防御
	public const string deftend_防御 = "deftend"; 
    /// 防御成长值
	public const string deftendInc_防御成长值 = "deftendInc"; 
    /// 生命
	public const string hp_生命 = "hp"; 
    /// 生命成长值
	public const string hpInc_生命成长值 = "hpInc"; 
    /// 攻击食物
	public const string atkFood_攻击食物 = "atkFood"; 
    /// 攻击食物成长值
	public const string atkFoodInc_攻击食物成长值 = "atkFoodInc"; 
    /// 防御食物
	public const string defFood_防御食物 = "defFood"; 
    /// 防御食物成长值
	public const string defFoodInc_防御食物成长值 = "defFoodInc"; 
    /// 生命食物
	public const string hpFood_生命食物 = "hpFood"; 
    /// 生命食物成长值
	public const string hpFoodInc_生命食物成长值 = "hpFoodInc"; 
    /// 攻击经验
	public const string atkEXP_攻击经验 = "atkEXP"; 
    /// 攻击经验成长值
	public const string atkEXPInc_攻击经验成长值 = "atkEXPInc"; 
    /// 防御经验
	public const string defEXP_防御经验 = "defEXP"; 
    /// 防御经验成长值
	public const string defEXPInc_防御经验成长值 = "defEXPInc"; 
    /// 生命经验
	public const string hpEXP_生命经验 = "hpEXP"; 
    /// 生命经验成长值
	public const string hpEXPInc_生命经验成长值 = "hpEXPInc"; 
    /// 坐骑模型
	public const string Model_坐骑模型 = "Model"; 
    /// 坐骑描述1
	public const string describe1_坐骑描述1 = "describe1"; 
    /// 坐骑描述2
	public const string describe2_坐骑描述2 = "describe2"; 
    /// 最大等级
	public const string levelMax_最大等级 = "levelMax"; 
    /// 汽油
	public const string gasoline_汽油 = "gasoline"; 
    /// 汽油成长值
	public const string gasolineInc_汽油成长值 = "gasolineInc"; 
    /// 坐骑ICON
	public const string ICON_坐骑ICON = "ICON"; 
	
	
    #endregion
    /// <summary>
    /// Id bounds for mount rows; this class never compares id against them.
    /// </summary>
    public const int MIN_ID = 8001;
    public const int MAX_ID = 8999;


	/// <summary>
	/// Pinji is text rather than a number, so a grade is passed to AddValue exactly as written.
	/// </summary>
	private string _Pinji;
	/// <summary>
	/// Each stat below is a base/Inc pair; the class stores both numbers and combines neither, so
	/// attack 10 with attackInc 2 are sent as "10" and "2".
	/// </summary>
	private int _attack;
	private int _attackInc;
	private int _deftend;
	private int _deftendInc;
	private int _hp;
	private int _hpInc;
	/// <summary>
	/// The food values follow the same base/Inc pattern, one pair per stat: atkFood, defFood and
	/// hpFood.
	/// </summary>
	private int _atkFood;
	private int _atkFoodInc;
	private int _defFood;
	private int _defFoodInc;
	private int _hpFood;
	private int _hpFoodInc;
	/// <summary>
	/// The experience values repeat the pattern for the same three stats; with gasoline below, the
	/// class holds ten base/Inc pairs in all.
	/// </summary>
	private int _atkEXP;
	private int _atkEXPInc;
	private int _defEXP;
	private int _defEXPInc;
	private int _hpEXP;
	private int _hpEXPInc;
	/// <summary>
	/// Model, describe1, describe2 and ICON are strings forwarded to AddValue unchanged, null
	/// included.
	/// </summary>
	private string _Model;
	private string _describe1;
	private string _describe2;
	/// <summary>
	/// levelMax is only stored and emitted; no setter here clamps any value to it.
	/// </summary>
	private int _levelMax;
	/// <summary>
	/// gasoline and gasolineInc follow the same pair layout as the stats but sit after levelMax,
	/// both among the fields and in the AddValue order.
	/// </summary>
	private int _gasoline;
	private int _gasolineInc;
	private string _ICON;

	/// 品级
	public string Pinji { get { return _Pinji; } set { _Pinji = value; } }
	/// 攻击
	public int attack { get { return _attack; } set { _attack = value; } }
	/// 攻击成长值
	public int attackInc { get { return _attackInc; } set { _attackInc = value; } }
	/// 防御
	public int deftend { get { return _deftend; } set { _deftend = value; } }
	/// 防御成长值
	public int deftendInc { get { return _deftendInc; } set { _deftendInc = value; } }
	/// 生命
	public int hp { get { return _hp; } set { _hp = value; } }
	/// 生命成长值
	public int hpInc { get { return _hpInc; } set { _hpInc = value; } }
	/// 攻击食物
	public int atkFood { get { return _atkFood; } set { _atkFood = value; } }
	/// 攻击食物成长值
	public int atkFoodInc { get { return _atkFoodInc; } set { _atkFoodInc = value; } }
	/// 防御食物
	public int defFood { get { return _defFood; } set { _defFood = value; } }
	/// 防御食物成长值
	public int defFoodInc { get { return _defFoodInc; } set { _defFoodInc = value; } }
	/// 生命食物
	public int hpFood { get { return _hpFood; } set { _hpFood = value; } }
	/// 生命食物成长值
	public int hpFoodInc { get { return _hpFoodInc; } set { _hpFoodInc = value; } }
	/// 攻击经验
	public int atkEXP { get { return _atkEXP; } set { _atkEXP = value; } }
	/// 攻击经验成长值
	public int atkEXPInc { get { return _atkEXPInc; } set { _atkEXPInc = value; } }
	/// 防御经验
	public int defEXP { get { return _defEXP; } set { _defEXP = value; } }
	/// 防御经验成长值
	public int defEXPInc { get { return _defEXPInc; } set { _defEXPInc = value; } }
	/// 生命经验
	public int hpEXP { get { return _hpEXP; } set { _hpEXP = value; } }
	/// 生命经验成长值
	public int hpEXPInc { get { return _hpEXPInc; } set { _hpEXPInc = value; } }
	/// 坐骑模型
	public string Model { get { return _Model; } set { _Model = value; } }
	/// 坐骑描述1
	public string describe1 { get { return _describe1; } set { _describe1 = value; } }
	/// 坐骑描述2
	public string describe2 { get { return _describe2; } set { _describe2 = value; } }
	/// 最大等级
	public int levelMax { get { return _levelMax; } set { _levelMax = value; } }
	/// 汽油
	public int gasoline { get { return _gasoline; } set { _gasoline = value; } }
	/// 汽油成长值
	public int gasolineInc { get { return _gasolineInc; } set { _gasolineInc = value; } }
	/// 坐骑ICON
	public string ICON { get { return _ICON; } set { _ICON = value; } }

    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        // Keys are sent exactly as the const strings are written, so the casing of "Pinji",
        // "Model" and "ICON" and the spelling "deftend" carry through into each key.
        AddValue(Pinji_品级, Pinji);
        AddValue(attack_攻击, attack.ToString());
        AddValue(attackInc_攻击成长值, attackInc.ToString());
        AddValue(deftend_防御, deftend.ToString());
        AddValue(deftendInc_防御成长值, deftendInc.ToString());
        AddValue(hp_生命, hp.ToString());
        AddValue(hpInc_生命成长值, hpInc.ToString());
        AddValue(atkFood_攻击食物, atkFood.ToString());
        AddValue(atkFoodInc_攻击食物成长值, atkFoodInc.ToString());
        AddValue(defFood_防御食物, defFood.ToString());
        AddValue(defFoodInc_防御食物成长值, defFoodInc.ToString());
        AddValue(hpFood_生命食物, hpFood.ToString());
        AddValue(hpFoodInc_生命食物成长值, hpFoodInc.ToString());
        AddValue(atkEXP_攻击经验, atkEXP.ToString());
        AddValue(atkEXPInc_攻击经验成长值, atkEXPInc.ToString());
        AddValue(defEXP_防御经验, defEXP.ToString());
        AddValue(defEXPInc_防御经验成长值, defEXPInc.ToString());
        AddValue(hpEXP_生命经验, hpEXP.ToString());
        AddValue(hpEXPInc_生命经验成长值, hpEXPInc.ToString());
        // From here the string fields are mixed in with the ints; the order still follows field
        // declaration, not type.
        AddValue(Model_坐骑模型, Model);
        AddValue(describe1_坐骑描述1, describe1);
        AddValue(describe2_坐骑描述2, describe2);
        AddValue(levelMax_最大等级, levelMax.ToString());
        AddValue(gasoline_汽油, gasoline.ToString());
        AddValue(gasolineInc_汽油成长值, gasolineInc.ToString());
        // ICON is the last of the twenty-eight AddValue calls: id, name and the twenty-six fields.
        AddValue(ICON_坐骑ICON, ICON);
    }
}
