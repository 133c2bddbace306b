/// <summary>
/// Holds one package row with a purchase count, two bool flags and an items string, and InitValues
/// forwards id, name and those four fields to AddValue, writing the bools as "True" or "False".
/// </summary>
public class UDataPackageConfig : UDataBase {
    #region
    /// 可购买数量
	public const string buyCount_可购买数量 = "buyCount";
	/// 拥有礼物是否算获得
	public const string buyItemCount_拥有礼物是否算获得 = "buyItemCount";
	/// 是否要求等级
	public const string buyItemLevel_是否要求等级 = "buyItemLevel";
	/// 物品信息
	public const string items_物品信息 = "items"; 
	
    #endregion
    public const int MIN_ID = 10001;
    public const int MAX_ID = 10999;


	private int _buyCount;
	/// <summary>
	/// buyItemCount is declared bool, so it is sent as "True" or "False".
	/// </summary>
	private bool _buyItemCount;
	private bool _buyItemLevel;
	/// <summary>
	/// items stays one unparsed string; this class does not split it into entries.
	/// </summary>
	private string _items;
	
	/// 可购买数量
	public int buyCount { get { return _buyCount; } set { _buyCount = value; } }
	/// 拥有礼物是否算获得
	public bool buyItemCount { get { return _buyItemCount; } set { _buyItemCount = value; } }
	/// 是否要求等级
	public bool buyItemLevel { get { return _buyItemLevel; } set { _buyItemLevel = value; } }
	/// 物品信息
	public string items { get { return _items; } set { _items = value; } }

    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(buyCount_可购买数量, buyCount.ToString());
        AddValue(buyItemCount_拥有礼物是否算获得, buyItemCount.ToString());
        AddValue(buyItemLevel_是否要求等级, buyItemLevel.ToString());
        AddValue(items_物品信息, items);
    }
}
