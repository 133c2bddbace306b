/*
 * Holds one role record as typed properties, each backed by a private field and paired with a
 * const string holding the key it is stored under. InitValues pushes every field, plus the
 * inherited id and name, into the base class through AddValue, turning numbers and booleans into
 * text with ToString. It is also the one place where the skill list is turned from its raw string
 * into an int array, so the raw text must be filled in before InitValues runs for skillBox to hold
 * anything.
 */
using UTools;

public class UDataRole : UDataBase {
    /// <summary>
    /// Each const below holds a key string, and InitValues registers the matching property under
    /// it, skillBox being the exception; the part of the const name after the underscore is a label
    /// and is not part of the key.
    /// </summary>
    public const string icon_角色Logo = "icon";
    public string icon {
        get { return _icon; }
        set { _icon = value; }
    }

    public const string roleModel_模型名称 = "roleModel";
    public string roleModel {
        get { return _roleModel; }
        set { _roleModel = value; }
    }

    public const string speed_移动速度 = "speed";
    public float speed {
        get { return _speed; }
        set { _speed = value; }
    }

    public const string skillBox_角色技能 = "skillBox";
    /// <summary>
    /// Raw text form of the skill list; being private, within this class only InitValues reads it,
    /// registering it under the literal key "_s_skillBox" rather than the skillBox const.
    /// </summary>
    private string _s_skillBox {
        get { return _skillBox; }
        set { _skillBox = value; }
    }
    /// <summary>
    /// Parsed skill list, filled from _s_skillBox by InitValues; assigning it directly leaves the
    /// raw text unchanged, and the next InitValues call replaces it with a fresh parse.
    /// </summary>
    public int[] skillBox {
        get
        {
            return _skillBox_i;
        }
        set { _skillBox_i = value; }
    }

    public const string isGTQ_是否光头强 = "isGTQ";
    public bool isGTQ {
        get { return _isGTQ; }
        set { _isGTQ = value; }
    }

    public const string coinOriginLevel_金币初始等级 = "coinOriginLevel";
    public  int coinOriginLevel {
        get { return _coinOriginLevel; }
        set { _coinOriginLevel = value; }
    }

    public const string coinMaxLevel_金币最大等级 = "coinMaxLevel";
    public  int coinMaxLevel {
        get { return _coinMaxLevel; }
        set { _coinMaxLevel = value; }
    }

    public const string hpOriginLevel_血量初始等级 = "hpOriginLevel";
    public int hpOriginLevel {
        get { return _hpOriginLevel; }
        set { _hpOriginLevel = value; }
    }

   public const string hpMaxLevel_血量最大等级 = "hpMaxLevel";
    public int hpMaxLevel {
        get { return _hpMaxLevel; }
        set { _hpMaxLevel = value; }
    }

    public const string bonusOriginLevel_积分初始等级 = "bonusOriginLevel";
    public int bonusOriginLevel {
        get { return _bonusOriginLevel; }
        set { _bonusOriginLevel = value; }
    }

    public const string bonusMaxLevel_积分最大等级 = "bonusMaxLevel";
    public int bonusMaxLevel {
        get { return _bonusMaxLevel; }
        set { _bonusMaxLevel = value; }
    }

    public const string dodge_闪避能力 = "dodge";
    public float dodge {
        get { return _dodge; }
        set { _dodge = value; }
    }

    public const string dodgeInc_闪避能力成长值 = "dodgeInc";
    public float dodgeInc {
        get { return _dodgeInc; }
        set { _dodgeInc = value; }
    }

    public const string critChance_致命一击 = "critChance";
    public float critChance {
        get { return _critChance; }
        set { _critChance = value; }
    }

    public const string critChanceInc_致命一击成长值 = "critChanceInc";
    public float critChanceInc {
        get { return _critChanceInc; }
        set { _critChanceInc = value; }
    }

    public const string Pinji_品级 = "Pinji";
    public string Pinji {
        get { return _Pinji; }
        set { _Pinji = value; }
    }

    public const string critChanceMax_致命上限 = "critChanceMax";
    public int critChanceMax {
        get { return _critChanceMax; }
        set { _critChanceMax = value; }
    }

    public const string equipment_专属武器 = "equipment";
    public string equipment {
        get { return _equipment; }
        set { _equipment = value; }
    }

    public const string equipmentInc_专属武器成长值 = "equipmentInc";
    public string equipmentInc {
        get { return _equipmentInc; }
        set { _equipmentInc = value; }
    }

    public const string mount_专属坐骑 = "mount";
    public int mount {
        get { return _mount; }
        set { _mount = value; }
    }

    public const string wings_专属战翅 = "wings";
    public int wings {
        get { return _wings; }
        set { _wings = value; }
    }

    public const string levelMax_最大等级 = "levelMax";
    public int levelMax {
        get { return _levelMax; }
        set { _levelMax = value; }
    }

    public const string roleBuff_金币 = "roleBuff";
    public string roleBuff
    {
        get { return _roleBuff; }
        set { _roleBuff = value; }
    }

    public const string energy_积分加成 = "energy";
    public int energy
    {
        get { return _energy; }
        set { _energy = value; }
    }

    public const string NewTitle_NewName = "NewTitle";
    public int NewTitle
    {
        get { return _NewTitle; }
        set { _NewTitle = value; }
    }

    public const int MIN_ID = 1000;
    public const int MAX_ID = 1998;

    /// <summary>
    /// Backing fields start at their type defaults, so an unset number is registered as "0" and an
    /// unset bool as "False", while an unset string reaches AddValue as null.
    /// </summary>
    private string _icon;
    private string _roleModel;
    private float _speed;
    private string _skillBox;
    private int[] _skillBox_i;
    private bool _isGTQ;
    private int _coinOriginLevel;
    private int _coinMaxLevel;
    private int _hpOriginLevel;
    private int _hpMaxLevel;
    private int _bonusOriginLevel;
    private int _bonusMaxLevel;
    private float _dodge;
    private float _dodgeInc;
    private float _critChance;
    private float _critChanceInc;
    private string _Pinji;
    private int _critChanceMax;
    private string _equipment;
    private string _equipmentInc;
    private int _mount;
    private int _wings;
    private int _levelMax;

    private string _roleBuff;

    private int _energy;

    private int _NewTitle;

    /// <summary>
    /// Registers one key/value pair per field, after id and name and in declaration order; each
    /// value is read from its property at call time, so set the fields before calling.
    /// </summary>
    public override void InitValues() {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(icon_角色Logo, icon);
        AddValue(roleModel_模型名称, roleModel);
        // float.ToString uses the current culture, so a speed of 1.5 may be written as "1,5" where
        // the comma is the decimal separator; the same holds for dodge, dodgeInc, critChance and
        // critChanceInc.
        AddValue(speed_移动速度, speed.ToString());
        // The raw skill text is registered before it is parsed, and parsing happens here rather
        // than in a setter, so skillBox keeps its last value, null on a fresh object, until the
        // next line runs.
        AddValue("_s_skillBox", _s_skillBox);
        skillBox = ParseToIntArray(_s_skillBox);
        // bool.ToString gives "True" or "False", capitalised.
        AddValue(isGTQ_是否光头强, isGTQ.ToString());
        AddValue(coinOriginLevel_金币初始等级, coinOriginLevel.ToString());
        AddValue(coinMaxLevel_金币最大等级, coinMaxLevel.ToString());
        AddValue(hpOriginLevel_血量初始等级, hpOriginLevel.ToString());
        AddValue(hpMaxLevel_血量最大等级, hpMaxLevel.ToString());
        AddValue(bonusOriginLevel_积分初始等级, bonusOriginLevel.ToString());
        AddValue(bonusMaxLevel_积分最大等级, bonusMaxLevel.ToString());
        AddValue(dodge_闪避能力, dodge.ToString());
        AddValue(dodgeInc_闪避能力成长值, dodgeInc.ToString());
        AddValue(critChance_致命一击, critChance.ToString());
        AddValue(critChanceInc_致命一击成长值, critChanceInc.ToString());
        // Pinji, equipment, equipmentInc and roleBuff are strings and go in without conversion.
        AddValue(Pinji_品级, Pinji);
        AddValue(critChanceMax_致命上限, critChanceMax.ToString());
        AddValue(equipment_专属武器, equipment);
        AddValue(equipmentInc_专属武器成长值, equipmentInc);
        AddValue(mount_专属坐骑, mount.ToString());
        AddValue(wings_专属战翅, wings.ToString());
        AddValue(levelMax_最大等级, levelMax.ToString());
        AddValue(roleBuff_金币, roleBuff);
        AddValue(energy_积分加成, energy.ToString());
        AddValue(NewTitle_NewName, NewTitle.ToString());
    }
}
