/// <summary>
/// Pairs an Item with a float probability and a background string.
/// </summary>
public class DropItem
{
	public Item item;
	public float probality;
	public string background;
}
