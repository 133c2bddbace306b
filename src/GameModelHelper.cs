using UnityEngine;

/// <summary>
/// Loads the models of one kind of item, numbered from its first id (players from ItemIDCustom.Player_Start, pets
/// from Pet_Start): the view "Players/Model/Player_&lt;n&gt;" or "Pets/Model/&lt;modelType&gt;_&lt;n&gt;", n counting
/// from 1.
/// </summary>
public class GameModelHelper
{
    ItemIDCustom idStart;

    public static GameModelHelper getGameModelHelperByItemIDStart(ItemIDCustom idStart)
    {
        GameModelHelper helper = new GameModelHelper();
        helper.idStart = idStart;
        return helper;
    }

    public ModelInfoItem loadModle(int itemID)
    {
        return loadModle(itemID, false, "Player");
    }

    public ModelInfoItem loadModle(int itemID, bool isUI, string modelType)
    {
        string folder = idStart == ItemIDCustom.Pet_Start ? "Pets" : "Players";
        ModelInfoItem item = new ModelInfoItem();
        item.modelObj = Object.Instantiate(Resources.Load<GameObject>(folder + "/Model/" + modelType + "_" + (itemID - (int)idStart + 1)));
        return item;
    }
}
