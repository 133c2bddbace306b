/*
 * Describes one row of a table whose ids run from MIN_ID to MAX_ID, keeping typed fields behind
 * plain get/set properties. When the inherited InitValues hook runs, it hands each value to
 * AddValue as a key and text pair. The key strings come from the const block, so a row's keys
 * match its property names. Values go out in a fixed order: id, name, then each field in
 * declaration order.
 */
using UnityEngine;

public class UDataFitnessConfig : UDataBase {
    #region
	/// 经验加成
    public const string expAdd_经验加成 = "expAdd";
	/// 对应模型
    public const string levelModel_对应模型 = "levelModel";
	/// 解锁消费
    public const string unlockCost_解锁消耗 = "unlockCost";
	/// 对应场景
    public const string sceneIndex_对应场景 = "sceneIndex";
	/// 种类
    public const string type_种类 = "type";
	/// 模型的等级
    public const string modelLevel_模型等级 = "modelLevel";
	/// 升级消费
    public const string levelCost_升级消耗 = "levelCost";
	/// 装饰品
    public const string isDeco_装饰品 = "isDeco";
	/// 图标
    public const string icon_图标 = "icon";
	
    #endregion
    /// <summary>
    /// Bounds for this table's ids; nothing in this class compares id against them.
    /// </summary>
    public const int MIN_ID = 200;
    public const int MAX_ID = 298;


	private int _expAdd;
	private string _levelModel;
	private int _unlockCost;
	private int _sceneIndex;
	private int _type;
	private int _modelLevel;
	private string _levelCost;
	private bool _isDeco;
	private string _icon;
	
	/// 经验加成
	public int expAdd { get { return _expAdd; } set { _expAdd = value; } }
	/// 对应模型
	public string levelModel { get { return _levelModel; } set { _levelModel = value; } }
	/// 解锁消费
	public int unlockCost { get { return _unlockCost; } set { _unlockCost = value; } }
	/// 对应场景
	public int sceneIndex { get { return _sceneIndex; } set { _sceneIndex = value; } }
	/// 种类
	public int type { get { return _type; } set { _type = value; } }
	/// 模型的等级
	public int modelLevel { get { return _modelLevel; } set { _modelLevel = value; } }
	/// 升级消费
	public string levelCost { get { return _levelCost; } set { _levelCost = value; } }
	/// 装饰品
	public bool isDeco { get { return _isDeco; } set { _isDeco = value; } }
	/// 图标
	public string icon { get { return _icon; } set { _icon = value; } }

    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        // Numbers and bools go through ToString, so isDeco arrives as "True" or "False", while
        // strings such as levelModel, levelCost and icon are passed as they are, null included.
        AddValue(expAdd_经验加成, expAdd.ToString());
        AddValue(levelModel_对应模型, levelModel);
        AddValue(unlockCost_解锁消耗, unlockCost.ToString());
        AddValue(sceneIndex_对应场景, sceneIndex.ToString());
        AddValue(type_种类, type.ToString());
        AddValue(modelLevel_模型等级, modelLevel.ToString());
        AddValue(levelCost_升级消耗, levelCost);
        AddValue(isDeco_装饰品, isDeco.ToString());
        AddValue(icon_图标, icon);
    }
}
