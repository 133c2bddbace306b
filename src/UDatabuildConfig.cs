/*
 * Describes one building-config record. Each property is a plain get/set over a private field, and
 * InitValues passes _ID, _Name and then all eight fields to AddValue under their key constants.
 */
using UnityEngine;

public class UDatabuildConfig : UDataBase
{
    public override void InitValues()
    {
        AddValue(_ID, id.ToString());
        AddValue(_Name, name);
        AddValue(buildICON_建筑ICON, buildICON);
        AddValue(MaxLevel_最高等级, MaxLevel.ToString());
        // pinji is an int here, so a value of 3 is passed as "3", whereas UDataEquip keeps its own
        // "pinji" as a string.
        AddValue(pinji_建筑品级, pinji.ToString());
        // production and buildICON are strings passed unconverted, so an unset one reaches
        // AddValue as null.
        AddValue(production_产出资源, production);
        AddValue(Upproduction_升级产出提升, Upproduction.ToString());
        AddValue(maplevel_关卡ID, maplevel.ToString());
        AddValue(ProduceTime_产出时间, ProduceTime.ToString());
        AddValue(ProduceTimeInc_产出时间成长值, ProduceTimeInc.ToString());
    }

    public string buildICON
    {
        get { return buildICON_建筑ICON_string; }
        set { buildICON_建筑ICON_string = value; }
    }
    public int MaxLevel
    {
        get { return MaxLevel_最高等级_int; }
        set { MaxLevel_最高等级_int = value; }
    }
    public int pinji
    {
        get { return pinji_建筑品级_int; }
        set { pinji_建筑品级_int = value; }
    }
    public string production
    {
        get { return production_产出资源_string; }
        set { production_产出资源_string = value; }
    }
    public int Upproduction
    {
        get { return Upproduction_升级产出提升_int; }
        set { Upproduction_升级产出提升_int = value; }
    }
    public int maplevel
    {
        get { return maplevel_关卡ID_int; }
        set { maplevel_关卡ID_int = value; }
    }
    public int ProduceTime
    {
        get { return ProduceTime_产出时间_int; }
        set { ProduceTime_产出时间_int = value; }
    }
    public int ProduceTimeInc
    {
        get { return ProduceTimeInc_产出时间成长值_int; }
        set { ProduceTimeInc_产出时间成长值_int = value; }
    }


    /// <summary>
    /// Each key is the identifier's part before the underscore, so maplevel_关卡ID writes under
    /// "maplevel". Changing a string changes the key AddValue gets.
    /// </summary>
    public const string buildICON_建筑ICON = "buildICON";
    public const string MaxLevel_最高等级 = "MaxLevel";
    public const string pinji_建筑品级 = "pinji";
    public const string production_产出资源 = "production";
    public const string Upproduction_升级产出提升 = "Upproduction";
    public const string maplevel_关卡ID = "maplevel";
    public const string ProduceTime_产出时间 = "ProduceTime";
    public const string ProduceTimeInc_产出时间成长值 = "ProduceTimeInc";
    /// <summary>
    /// Backing fields default to 0 or null, and those values are what InitValues passes before any
    /// setter runs.
    /// </summary>
    private string buildICON_建筑ICON_string;
    private int MaxLevel_最高等级_int;
    private int pinji_建筑品级_int;
    private string production_产出资源_string;
    private int Upproduction_升级产出提升_int;
    private int maplevel_关卡ID_int;
    private int ProduceTime_产出时间_int;
    private int ProduceTimeInc_产出时间成长值_int;




    public const int MIN_ID = 12001;
    public const int MAX_ID = 12999;
}
