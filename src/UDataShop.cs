/*
 * Describes a shop entry in which tag, costType, price and itemCount are ints and goodsId is text.
 * InitValues registers id, name and each field through AddValue under the const keys, turning the
 * ints into text with ToString.
 */
using UTools;

public class UDataShop : UDataBase {
    public const string tag_商店Tag = "tag";
    public int tag {
        get { return _tag; }
        set { _tag = value; }
    }

   public const string costType_消费类型 = "costType";
    public int costType {
        get { return _costType; }
        set { _costType = value; }
    }

   public const string price_价格 = "price";
    public int price {
        get { return _price; }
        set { _price = value; }
    }

   public const string goodsId_goodsId = "goodsId";
    public string goodsId {
        get { return _goodsId; }
        set { _goodsId = value; }
    }

    public const string itemCount_物品数量 = "itemCount";
    public int itemCount {
        get { return _itemCount; }
        set { _itemCount = value; }
    }

    public const int MIN_ID = 5000;
    public const int MAX_ID = 5998;

    private int _tag;
    private int _costType;
    private int _price;
    private string _goodsId;
    private int _itemCount;

    public override void InitValues() {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(tag_商店Tag, tag.ToString());
        AddValue(costType_消费类型, costType.ToString());
        AddValue(price_价格, price.ToString());
        // goodsId is the only field passed as is, so an unset one reaches AddValue as null, while
        // unset ints go in as "0".
        AddValue(goodsId_goodsId, goodsId);
        AddValue(itemCount_物品数量, itemCount.ToString());
    }
}
