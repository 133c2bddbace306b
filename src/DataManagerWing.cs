/*
 * Pairs each wing config with the role that uses it and stores per-player wing stats. On first
 * use, init links each wing row to the first role row whose wings field holds its id. Stats are
 * saved through UPlayerUtils under a constant prefix plus the wing id. Reads fall back to the
 * config base value, and levels are derived from how far the saved value sits above that base. The
 * typed get, set and add helpers all route through getProperty and setProperty.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 翅膀的管理类
/// </summary>
public static class DataManagerWing
{
    /// <summary>
    /// 一个完整的数据包
    /// </summary>
    class DataWingConfig
    {
        public UDataWingsConfig wing;
        public UDataRole role;
        public DataWingConfig(UDataWingsConfig wing)
        {
            this.wing = wing;
        }
    }

    private static List<DataWingConfig> list;

    /// <summary>
    /// Joined with the wing id to form each stat's storage key, so changing a prefix leaves earlier
    /// saved values unread.
    /// </summary>
    public const string c_keyAttack = "DataManagerA";
    public const string c_keyDefense = "DataManagerD";
    public const string c_keyHP = "DataManagerH";

    /// <summary>
    /// 属性
    /// </summary>
    public enum TypeProperty
    {
        /// <summary>
        /// Only HP, Attack and Defense can be written; the Level members are derived on read, and
        /// both getProperty and setProperty throw for Piece.
        /// </summary>
        HP,
        HPLevel,
        Attack,
        AttackLevel,
        Defense,
        DefenseLevel,
        Piece,
    }

    public static void setProperty(this UDataWingsConfig data, TypeProperty type, int value)
    {
        string key = null;
        switch (type)
        {

            case TypeProperty.HP:
                key = c_keyHP + data.id;
                break;
            case TypeProperty.Attack:
                key = c_keyAttack + data.id;
                break;
            case TypeProperty.Defense:
                key = c_keyDefense + data.id;
                break;
            default:
                // Level types have no stored value of their own, so raising a level means raising
                // the stat.
                throw new Exception("level 不能设置");
        }
        UPlayerUtils.Save(key, value);
    }
    /// <summary>
    /// 返回值包括基础值
    /// </summary>
    /// <param name="data"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int getProperty(this UDataWingsConfig data, TypeProperty type)
    {
        switch (type)
        {
            case TypeProperty.HP:
                return UPlayerUtils.GetInt(c_keyHP + data.id, data.hp);
            case TypeProperty.Defense:
                return UPlayerUtils.GetInt(c_keyDefense + data.id, data.deftend);
            case TypeProperty.Attack:
                return UPlayerUtils.GetInt(c_keyAttack + data.id, data.attack);
            case TypeProperty.AttackLevel:
                // Level is (saved - base) / increment using integer division: attack 10 with
                // attackInc 4 and saved 22 gives 12 / 4 = 3, and saved 24 still gives 3. Nothing
                // saved gives level 0, and an increment of 0 throws DivideByZeroException.
                return (UPlayerUtils.GetInt(c_keyAttack + data.id, data.attack) - data.attack) / data.attackInc;
            case TypeProperty.DefenseLevel:
                return (UPlayerUtils.GetInt(c_keyDefense + data.id, data.deftend) - data.deftend) / data.deftendInc;
            case TypeProperty.HPLevel:
                return (UPlayerUtils.GetInt(c_keyHP + data.id, data.hp) - data.hp) / data.hpInc;
            default:
                throw new Exception("type错误");
        }
    }

    public static void addProperty(this UDataWingsConfig data, TypeProperty type, int addVaule)
    {
        // Read-modify-write of the saved total, which counts the base when nothing has been saved
        // yet: an unsaved hp of 100 plus 20 saves 120. A Level type reads fine here, but
        // setProperty then throws.
        setProperty(data, type, getProperty(data, type) + addVaule);
    }

    public static void setAttack(this UDataWingsConfig data, int attack)
    {
        setProperty(data, TypeProperty.Attack, attack);
    }
    public static int getAttack(this UDataWingsConfig data)
    {
        return getProperty(data, TypeProperty.Attack);
    }


    /// <summary>
    /// 设置翅膀防御
    /// </summary>
    /// <param name="data"></param>
    /// <param name="defense"></param>
    public static void setDefense(this UDataWingsConfig data, int defense)
    {
        setProperty(data, TypeProperty.Defense, defense);
    }
    /// <summary>
    /// 获得翅膀防御
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int getDefense(this UDataWingsConfig data)
    {
        return getProperty(data, TypeProperty.Defense);
    }

    public static int getHP(this UDataWingsConfig data)
    {
        return getProperty(data, TypeProperty.HP);
    }

    public static void setHP(this UDataWingsConfig data, int hp)
    {
        setProperty(data, TypeProperty.HP, hp);
    }
    public static void addHP(this UDataWingsConfig data, int hp)
    {
        addProperty(data, TypeProperty.HP, hp);
    }

    public static void addAttack(this UDataWingsConfig data, int attack)
    {
        addProperty(data, TypeProperty.Attack, attack);
    }

    public static void addDefense(this UDataWingsConfig data, int defense)
    {
        addProperty(data, TypeProperty.Defense, defense);
    }

    private static void init()
    {
        if (list == null)
        {
            list = new List<DataWingConfig>();
            List<UDataWingsConfig> temps = UDataManager.Find<UDataWingsConfig>();
            List<UDataRole> roleTemps = UDataManager.Find<UDataRole>();
            for (int i = 0; i < temps.Count; i++)
            {
                DataWingConfig config = new DataWingConfig(temps[i]);
                for (int j = 0; j < roleTemps.Count; j++)
                {
                    // Only the first role that names this wing is kept, and a wing that no role
                    // names keeps role as null.
                    if (roleTemps[j].wings == config.wing.id)
                    {
                        config.role = roleTemps[j];
                        break;
                    }
                }
                list.Add(config);
            }
        }
    }
    /// <summary>
    /// 获得id初始值
    /// </summary>
    /// <returns></returns>
    public static int getIDStart()
    {
        init();
        return list[0].wing.id;
    }

    /// <summary>
    /// 获得数量
    /// </summary>
    /// <returns></returns>
    public static int getCount()
    {
        init();
        return list.Count;
    }

    /// <summary>
    /// 获得翅膀核心对应的人物
    /// </summary>
    /// <param name="wing"></param>
    /// <returns></returns>
    public static UDataRole getRole(this UDataWingsConfig wing)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            // Compares by reference, so wing must be an instance from the same loaded data.
            if (list[i].wing == wing)
            {
                return list[i].role;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据条件获得数据
    /// </summary>
    /// <param name="iter"></param>
    /// <returns></returns>
    public static List<UDataWingsConfig> getDataByCondition(Func<UDataWingsConfig, bool> iter)
    {
        init();
        List<UDataWingsConfig> data = new List<UDataWingsConfig>();
        for (int i = 0; i < list.Count; i++)
        {
            if (iter(list[i].wing))
            {
                data.Add(list[i].wing);
            }
        }
        return data;
    }

    /// <summary>
    /// 通过翅膀的id获得数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataWingsConfig getDataByID(int id)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].wing.id == id)
            {
                return list[i].wing;
            }
        }
        return null;
    }

    /// <summary>
    /// 返回翅膀的描述信息
    /// </summary>
    /// <param name="wing"></param>
    /// <returns></returns>
    public static string[] getDescription(this UDataWingsConfig wing)
    {
        // Needs no init; it splits the describe text on '/' into pieces.
        return wing.describe.Split('/');
    }
}
