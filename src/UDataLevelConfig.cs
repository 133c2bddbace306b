/*
 * Holds one level row: its number and type, target, unlock flag, star conditions and rewards,
 * camera ids for walking and riding, obstacle damage, dialogue id, target icon and three movie
 * names. Every value lives in a private field behind a plain property. InitValues hands id, name
 * and then every field to AddValue in the same order as the const block, turning ints and bools
 * into text and passing strings unchanged.
 */
using UnityEngine;

public class UDataLevelConfig : UDataBase {
    #region
    /// 关卡
	public const string level_关卡 = "level";
	/// 关卡类型
	public const string levelType_关卡类型 = "levelType";
	/// 关卡目标
	public const string levelTarget_关卡目标 = "levelTarget";
	/// 胜利之后是否解锁到此关卡
	public const string unlock_胜利之后是否解锁到此关卡 = "unlock";
	/// 星级条件
	public const string starsCondition_星级条件 = "starsCondition";
	/// 最小数量
	public const string minNumber_最小数量 = "minNumber";
	/// 摄像机参数
	public const string cameraID_摄像机参数 = "cameraID";
	/// 是否携带坐骑
	public const string mount_是否携带坐骑 = "mount";
	/// 坐骑摄像机参数
	public const string cameraRideID_坐骑摄像机参数 = "cameraRideID";
	/// 星级奖励
	public const string starsReward_星级奖励 = "starsReward";
	/// 障碍物伤害值
	public const string obstacleDamage_障碍物伤害值 = "obstacleDamage";
	/// 目标描述
	public const string target_目标描述 = "target";
	/// 剧情对话
	public const string SpeakID_剧情对话 = "SpeakID";
	/// 目标图片
	public const string iconSpriteName_目标图片 = "iconSpriteName";
	/// 开场视频
	public const string startMovie_开场视频 = "startMovie";
	/// 失败视频
	public const string failMovie_失败视频 = "failMovie";
	/// 胜利视频
	public const string successMovie_胜利视频 = "successMovie";
	
	
    #endregion
    /// <summary>
    /// Id bounds for level rows; no member here checks id against them, and level is a separate
    /// field from id.
    /// </summary>
    public const int MIN_ID = 11001;
    public const int MAX_ID = 11999;

    #region

    /// <summary>
    /// Backing fields for the properties below, one per const key above; a new column needs a
    /// const, a field, a property and an AddValue call together, or it is never emitted.
    /// </summary>
    private int _level ;
    private int _levelType ;
    private int _levelTarget ;
    /// <summary>
    /// unlock and mount are bools, so InitValues writes them as "True" or "False".
    /// </summary>
    private bool _unlock ;
    /// <summary>
    /// starsCondition and starsReward are kept as unparsed strings; this class does not split or
    /// validate them.
    /// </summary>
    private string _starsCondition ;
    private int _minNumber ;
    private int _cameraID ;
    private bool _mount ;
    /// <summary>
    /// cameraID and cameraRideID are both stored; nothing here picks one of them based on mount.
    /// </summary>
    private int _cameraRideID ;
    private string _starsReward ;
    private int _obstacleDamage ;
    private string _target ;
    /// <summary>
    /// The key for SpeakID is "SpeakID" with a capital S, unlike the other keys, and it is emitted
    /// exactly as written.
    /// </summary>
    private int _SpeakID ;
    private string _iconSpriteName ;
    /// <summary>
    /// The movie fields hold names as strings and may be null; InitValues forwards a null
    /// unchanged.
    /// </summary>
    private string _startMovie ;
    private string _failMovie ;
    private string _successMovie ;
    
    /// <summary>
    /// 关卡
    /// </summary>
    public int level { get { return _level ; } set { _level = value; } }
    /// <summary>
    /// 关卡类型
    /// </summary>
    public int levelType { get { return _levelType ; } set { _levelType = value; } }
    /// <summary>
    /// 关卡目标
    /// </summary>
    public int levelTarget { get { return _levelTarget ; } set { _levelTarget = value; } }
    /// <summary>
    /// 胜利之后是否解锁到此关卡
    /// </summary>
    public bool unlock { get { return _unlock ; } set { _unlock = value; } }
    /// <summary>
    /// 星级条件
    /// </summary>
    public string starsCondition { get { return _starsCondition ; } set { _starsCondition = value; } }
    /// <summary>
    /// 最小数量
    /// </summary>
    public int minNumber { get { return _minNumber ; } set { _minNumber = value; } }
    /// <summary>
    /// 摄像机参数
    /// </summary>
    public int cameraID { get { return _cameraID ; } set { _cameraID = value; } }
    /// <summary>
    /// 是否携带坐骑
    /// </summary>
    public bool mount { get { return _mount ; } set { _mount = value; } }
    /// <summary>
    /// 坐骑摄像机参数
    /// </summary>
    public int cameraRideID { get { return _cameraRideID ; } set { _cameraRideID = value; } }
    /// <summary>
    /// 星级奖励
    /// </summary>
    public string starsReward { get { return _starsReward ; } set { _starsReward = value; } }
    /// <summary>
    /// 障碍物伤害值
    /// </summary>
    public int obstacleDamage { get { return _obstacleDamage ; } set { _obstacleDamage = value; } }
    /// <summary>
    /// 目标描述
    /// </summary>
    public string target { get { return _target ; } set { _target = value; } }
    /// <summary>
    /// 剧情对话
    /// </summary>
    public int SpeakID { get { return _SpeakID ; } set { _SpeakID = value; } }
    /// <summary>
    /// 目标图片
    /// </summary>
    public string iconSpriteName { get { return _iconSpriteName ; } set { _iconSpriteName = value; } }
    /// <summary>
    /// 开场视频
    /// </summary>
    public string startMovie { get { return _startMovie ; } set { _startMovie = value; } }
    /// <summary>
    /// 失败视频
    /// </summary>
    public string failMovie { get { return _failMovie ; } set { _failMovie = value; } }
    /// <summary>
    /// 胜利视频
    /// </summary>
    public string successMovie { get { return _successMovie ; } set { _successMovie = value; } }
    #endregion

    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        // The order follows the const block: id, name, then level through successMovie, nineteen
        // AddValue calls in all.
        AddValue(level_关卡, level.ToString());
        AddValue(levelType_关卡类型, levelType.ToString());
        AddValue(levelTarget_关卡目标, levelTarget.ToString());
        AddValue(unlock_胜利之后是否解锁到此关卡, unlock.ToString());
        AddValue(starsCondition_星级条件, starsCondition);
        AddValue(minNumber_最小数量, minNumber.ToString());
        AddValue(cameraID_摄像机参数, cameraID.ToString());
        AddValue(mount_是否携带坐骑, mount.ToString());
        AddValue(cameraRideID_坐骑摄像机参数, cameraRideID.ToString());
        AddValue(starsReward_星级奖励, starsReward);
        // obstacleDamage goes through int.ToString, so 30 is sent as "30".
        AddValue(obstacleDamage_障碍物伤害值, obstacleDamage.ToString());
        AddValue(target_目标描述, target);
        AddValue(SpeakID_剧情对话, SpeakID.ToString());
        AddValue(iconSpriteName_目标图片, iconSpriteName);
        AddValue(startMovie_开场视频, startMovie);
        AddValue(failMovie_失败视频, failMovie);
        AddValue(successMovie_胜利视频, successMovie);
    }
}
