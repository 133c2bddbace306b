/// <summary>
/// Loads the models of one kind of item (players from ItemIDCustom.Player_Start, pets from Pet_Start).
/// </summary>
public class GameModelHelper
{
    public static GameModelHelper getGameModelHelperByItemIDStart(ItemIDCustom idStart)
    {
        return new GameModelHelper();
    }

    public ModelInfoItem loadModle(int itemID)
    {
        return new ModelInfoItem();
    }

    public ModelInfoItem loadModle(int itemID, bool isUI, string modelType)
    {
        return new ModelInfoItem();
    }
}
