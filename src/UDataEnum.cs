/*
 * Describes an enum record with one int and four string fields. InitValues passes them to AddValue
 * under their key constants and adds _Name last rather than second.
 */
using UnityEngine;

public class UDataEnum : UDataBase
{
    public override void InitValues()
    {
        AddValue(_ID, id.ToString());
        AddValue(enumVal_枚举值, enumVal.ToString());
        // The string properties go to AddValue as they are, without ToString, so an unset one is
        // passed as null.
        AddValue(gameConfig_游戏参数类型,gameConfig);
        AddValue(FoodLike_食物喜爱程度, FoodLike);
        AddValue(soundSceneShow_声音场景展示, soundSceneShow);
        AddValue(soundSceneSave_声音场景保存, soundSceneSave);
        AddValue(_Name, name);
    }
	#region 自定义方法
    /// <summary>
    /// These backing fields carry no access modifier, so they are private to the class.
    /// </summary>
    int enumVal_int;
    public int enumVal
    {
        get { return enumVal_int; }
        set { enumVal_int = value; }
    }
    string gameConfig_string;
    public string gameConfig
    {
        get { return gameConfig_string; }
        set { gameConfig_string = value; }
    }

    string FoodLike_string;
    public string FoodLike
    {
        get { return FoodLike_string; }
        set { FoodLike_string = value; }
    }
    string soundSceneShow_string;
    public string soundSceneShow
    {
        get { return soundSceneShow_string; }
        set { soundSceneShow_string = value; }
    }
    string soundSceneSave_string;
    public string soundSceneSave
    {
        get { return soundSceneSave_string; }
        set { soundSceneSave_string = value; }
    }
    public const int MIN_ID = 17000;
    public const int MAX_ID = 17998;

    /// <summary>
    /// Key text drops the Chinese part of each constant's name, so gameConfig_游戏参数类型 maps to
    /// "gameConfig".
    /// </summary>
    public const string enumVal_枚举值 = "enumVal";
    public const string gameConfig_游戏参数类型 = "gameConfig";

    public const string FoodLike_食物喜爱程度 = "FoodLike";
    public const string soundSceneShow_声音场景展示 = "soundSceneShow";
    public const string soundSceneSave_声音场景保存 = "soundSceneSave";
	#endregion
}
