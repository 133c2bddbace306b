/*
 * One configured card entry; Parse builds its Item from itemId and count before the item is used.
 */
using UnityEngine;
using Data;

public class CardItem 
{
    public int id = 0;
    public int itemId = 0;
    public int count = 0;
    public Item item = null;
    /// <summary>
    /// 数值0~100
    /// </summary>
    public float rate = 0;

    public void Parse()
    {
        item = new Item(itemId, count);
    }
}
