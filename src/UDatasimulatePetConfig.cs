/*
 * Holds a simulated pet config record of nine int stats and one string skill, each paired with a
 * const key that matches its property name. InitValues registers id and name and then every field
 * through AddValue, converting the ints with ToString.
 */
using UTools;

public class UDatasimulatePetConfig : UDataBase {
    /// <summary>
    /// The text after the underscore in these const names is a label only; the key string is the
    /// part before it.
    /// </summary>
    public const string ability_ability = "ability";
    public int ability {
        get { return _ability; }
        set { _ability = value; }
    }

   public const string abilityInc_ability成长值 = "abilityInc";
    public int abilityInc {
        get { return _abilityInc; }
        set { _abilityInc = value; }
    }

   public const string coinBuff_coinBuff = "coinBuff";
    public int coinBuff {
        get { return _coinBuff; }
        set { _coinBuff = value; }
    }

   public const string coinBuffInc_coinBuff成长值 = "coinBuffInc";
    public int coinBuffInc {
        get { return _coinBuffInc; }
        set { _coinBuffInc = value; }
    }

   public const string bonusBuff_bonusBuff = "bonusBuff";
    public int bonusBuff {
        get { return _bonusBuff; }
        set { _bonusBuff = value; }
    }

   public const string bonusBuffInc_bonusBuff成长值 = "bonusBuffInc";
    public int bonusBuffInc {
        get { return _bonusBuffInc; }
        set { _bonusBuffInc = value; }
    }

   public const string piece_piece = "piece";
    public int piece {
        get { return _piece; }
        set { _piece = value; }
    }

   public const string skill_skill = "skill";
    public string skill {
        get { return _skill; }
        set { _skill = value; }
    }

   public const string maxLevel_maxLevel = "maxLevel";
    public int maxLevel {
        get { return _maxLevel; }
        set { _maxLevel = value; }
    }

   public const string bornTime_bornTime = "bornTime";
    public int bornTime {
        get { return _bornTime; }
        set { _bornTime = value; }
    }

    /// <summary>
    /// Declared id bounds for these records, from 18000 to 18098.
    /// </summary>
    public const int MIN_ID = 18000;
    public const int MAX_ID = 18098;

    private int _ability;
    private int _abilityInc;
    private int _coinBuff;
    private int _coinBuffInc;
    private int _bonusBuff;
    private int _bonusBuffInc;
    private int _piece;
    private string _skill;
    private int _maxLevel;
    private int _bornTime;

    /// <summary>
    /// Integers are written with ToString, so a bornTime of -5 becomes "-5" and an unset one "0";
    /// skill is the only value passed without conversion, and goes in as null if never set.
    /// </summary>
    public override void InitValues() {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(ability_ability, ability.ToString());
        AddValue(abilityInc_ability成长值, abilityInc.ToString());
        AddValue(coinBuff_coinBuff, coinBuff.ToString());
        AddValue(coinBuffInc_coinBuff成长值, coinBuffInc.ToString());
        AddValue(bonusBuff_bonusBuff, bonusBuff.ToString());
        AddValue(bonusBuffInc_bonusBuff成长值, bonusBuffInc.ToString());
        AddValue(piece_piece, piece.ToString());
        AddValue(skill_skill, skill);
        AddValue(maxLevel_maxLevel, maxLevel.ToString());
        AddValue(bornTime_bornTime, bornTime.ToString());
    }
}
