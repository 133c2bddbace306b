using UTools;
using UnityEngine;

/// <summary>
/// 物品
/// </summary>
public class UDataTaskItemConfig:UDataBase
{
    public const string icon_图标 = "icon";
    /// <summary>
    /// Inclusive ID bounds for task items, 19100 to 20098.
    /// </summary>
    public const int MIN_ID = 19100;
    public const int MAX_ID = 20098;

		/// <summary>
		/// 图标
		/// </summary>
    private string m_icon;

		/// <summary>
		/// 图标
		/// </summary>
		public string icon { get{return m_icon;} set{m_icon = value;} }
	/// <summary>
	/// 初始化所有数据
	/// </summary>
	public override void InitValues() {
        // Only id, name and icon are registered, so lookups of any other key find nothing for this
        // record.
        AddValue("id", this.id.ToString());
        AddValue("name", this.name);
        AddValue(icon_图标, this.icon);
    }
}
