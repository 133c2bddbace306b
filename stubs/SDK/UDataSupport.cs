// Stand-in for the pay SDK: the game inventory as the SDK sees it; the game registers its own.
using System;

public abstract class UDataSupport
{
    public static UDataSupport Instance { get; set; }

    public abstract void AddItemCount(int itemId, int addCount);
    public abstract int CurrentGameLevel { get; }
    public abstract int GetItemCount(int itemId);
    public abstract int GetItemLevel(int itemId);
    public abstract string GetItemName(int itemId);
    public abstract string GetPakcageData();
    public abstract bool IsGaming { get; }
    public abstract void OpenLevel(int levelTo);
    public abstract int PassedGameLevel { get; }
    public abstract void ShowCurrencyConfirmDialog(int itemId, int count, int chargeId, float moeny, string message, Action<bool> callback);
    public abstract void UpgradeItemLevel(int itemId, int levelUp);
    public abstract bool UseItemCount(int itemId, int useCount);
}
