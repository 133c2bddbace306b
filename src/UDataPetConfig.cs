/// <summary>
/// Record for one pet evolution stage. Rows come in groups of three, evolution 1 to 3, with ids
/// from 18001 (ItemIDCustom.Pet).
/// </summary>
public class UDataPetConfig : UDataBase {
    #region
	/// 进化阶段
	public const string evolution_进化阶段 = "evolution";
	/// 最大等级
	public const string levelMax_最大等级 = "levelMax";
	/// 攻击
	public const string attack_攻击 = "attack";
	/// 攻击成长值
	public const string attackInc_攻击成长值 = "attackInc";
	/// 防御
	public const string defence_防御 = "defence";
	/// 防御成长值
	public const string defenceInc_防御成长值 = "defenceInc";
    #endregion

	/// <summary>
	/// Backing fields for the properties below; each is 0 until it is set.
	/// </summary>
	private int _evolution;
	private int _levelMax;
	private int _attack;
	private int _attackInc;
	private int _defence;
	private int _defenceInc;

	/// <summary>
	/// Plain get/set wrappers with no checks; InitValues reads through these properties.
	/// </summary>
	public int evolution { get { return _evolution; } set { _evolution = value; } }
	public int levelMax { get { return _levelMax; } set { _levelMax = value; } }
	public int attack { get { return _attack; } set { _attack = value; } }
	public int attackInc { get { return _attackInc; } set { _attackInc = value; } }
	public int defence { get { return _defence; } set { _defence = value; } }
	public int defenceInc { get { return _defenceInc; } set { _defenceInc = value; } }

    /// <summary>
    /// Stores each value as a string under its column key, with id and name first under literal
    /// keys and the rest under the constants above, so renaming a constant's text changes the key
    /// its value goes under.
    /// </summary>
    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(evolution_进化阶段, evolution.ToString());
        AddValue(levelMax_最大等级, levelMax.ToString());
        AddValue(attack_攻击, attack.ToString());
        AddValue(attackInc_攻击成长值, attackInc.ToString());
        AddValue(defence_防御, defence.ToString());
        AddValue(defenceInc_防御成长值, defenceInc.ToString());
    }
}
