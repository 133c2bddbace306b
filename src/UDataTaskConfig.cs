using UTools;
using UnityEngine;

/// <summary>
/// 任务 
/// </summary>
public class UDataTaskConfig:UDataBase
{
    public const string quantity_目标数量 = "quantity";
    public const string reward_奖励数量 = "reward";
    public const string itemID_目标ID = "itemID";
    public const string rewardType_奖励类型 = "rewardType";
    public const string itemIcon_目标icon = "itemIcon";
    public const string itemName_目标名字 = "itemName";
    /// <summary>
    /// Inclusive ID bounds for task records, 18100 to 19098, which ends just before the task item
    /// range that starts at 19100.
    /// </summary>
    public const int MIN_ID = 18100;
    public const int MAX_ID = 19098;

		/// <summary>
		/// 目标数量
		/// </summary>
    private string m_quantity;
		/// <summary>
		/// 奖励数量
		/// </summary>
    private string m_reward;
		/// <summary>
		/// 目标ID
		/// </summary>
    private int m_itemID;
		/// <summary>
		/// 奖励类型
		/// </summary>
    private string m_rewardType;
		/// <summary>
		/// ICON目标
		/// </summary>
    private string m_itemIcon;
		/// <summary>
		/// 名字目标
		/// </summary>
    private string m_itemName;

		/// <summary>
		/// 目标数量
		/// </summary>
		public string quantity { get{return m_quantity;} set{m_quantity = value;} }
		/// <summary>
		/// 奖励数量
		/// </summary>
		public string reward { get{return m_reward;} set{m_reward = value;} }
		/// <summary>
		/// 目标ID
		/// </summary>
		public int itemID { get{return m_itemID;} set{m_itemID = value;} }
		/// <summary>
		/// 奖励类型
		/// </summary>
		public string rewardType { get{return m_rewardType;} set{m_rewardType = value;} }
		/// <summary>
		/// ICON目标
		/// </summary>
		public string itemIcon { get{return m_itemIcon;} set{m_itemIcon = value;} }
		/// <summary>
		/// 名字目标
		/// </summary>
		public string itemName { get{return m_itemName;} set{m_itemName = value;} }
	/// <summary>
	/// 初始化所有数据
	/// </summary>
	public override void InitValues() {
        AddValue("id", this.id.ToString());
        AddValue("name", this.name);
        // The target quantity and the reward amount are strings, so they are stored without any
        // numeric check.
        AddValue(quantity_目标数量, this.quantity);
        AddValue(reward_奖励数量, this.reward);
        // itemID is the only int field in this record; the others go in as they are.
        AddValue(itemID_目标ID, this.itemID.ToString());
        AddValue(rewardType_奖励类型, this.rewardType);
        AddValue(itemIcon_目标icon, this.itemIcon);
        AddValue(itemName_目标名字, this.itemName);
    }
}
