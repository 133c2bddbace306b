/// <summary>
/// Holds one item row with a description, icon, usability flag, sell price, stack amount, count and
/// shop id. Its InitValues forwards id, name and each field to AddValue in declaration order under
/// the const keys. Strings pass through unchanged, while the numbers and the bool are turned into
/// text first.
/// </summary>
public class UDataItem : UDataBase {
    #region
    /// 物品描述
	public const string describe_物品描述 = "describe";
	/// 物品Logo
	public const string icon_物品Logo = "icon";
	/// 可否使用
	public const string canBeUsed_是否可使用 = "canBeUsed";
	/// 物品价格
	public const string sellPrice_物品价格 = "sellPrice";
	public const string pileAmount_pileAmount = "pileAmount";
	/// 物品数量
	public const string value_物品数量 = "value";
	public const string shopId_商店ID = "shopId"; 
	
    #endregion
    public const int MIN_ID = -100;
    public const int MAX_ID = 999;


	private string _describe;
	private string _icon;
	private bool _canBeUsed;
	private float _sellPrice;
	private int _pileAmount;
	private int _value;
	private int _shopId;
	
	/// 物品描述
	public string describe { get { return _describe; } set { _describe = value; } }
	/// 物品Logo
	public string icon { get { return _icon; } set { _icon = value; } }
	/// 可否使用
	public bool canBeUsed { get { return _canBeUsed; } set { _canBeUsed = value; } }
	/// 物品价格
	public float sellPrice { get { return _sellPrice; } set { _sellPrice = value; } }
	public int pileAmount { get { return _pileAmount; } set { _pileAmount = value; } }
	/// 物品数量
	public int value { get { return _value; } set { _value = value; } }
	public int shopId { get { return _shopId; } set { _shopId = value; } }

    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(describe_物品描述, describe);
        AddValue(icon_物品Logo, icon);
        AddValue(canBeUsed_是否可使用, canBeUsed.ToString());
        // sellPrice is a float, and ToString() formats it with the current culture, so 2.5 is
        // written as "2.5" or "2,5" depending on the thread's culture settings.
        AddValue(sellPrice_物品价格, sellPrice.ToString());
        AddValue(pileAmount_pileAmount, pileAmount.ToString());
        AddValue(value_物品数量, value.ToString());
        AddValue(shopId_商店ID, shopId.ToString());
    }
}
