/// <summary>
/// Keys of the run's values in UGameDataManager, and what the run picked up before the result.
/// </summary>
public static class GameData
{
    public const string Role_Id = "Role_Id";
    public const string PickUp_Id = "PickUp_Id";
    public const string GameLevel_Id = "GameLevel_Id";
    public const string Weapon_Id = "Weapon_Id";

    public static int curGamePickScore;
    public static int curGamePickCoin;
}
