/// <summary>
/// An amount of one item: its id (ItemIDCustom) and how many.
/// </summary>
public class Item
{
    public int id;
    public int Count;

    public Item(int id, int count)
    {
        this.id = id;
        Count = count;
    }
}
