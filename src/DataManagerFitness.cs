using System.Collections.Generic;

/// <summary>
/// 体能项目的管理类: a fitness item's level is its DataManager level; each level's data is the
/// fitness level row with that id.
/// </summary>
public static class DataManagerFitness
{
    private static List<UDataFitLevelConfig> levels = null;
    private static List<UDataFitnessConfig> fitnessList = null;

    /// <summary>
    /// Every fitness item, in table order, which is the order they unlock in.
    /// </summary>
    public static List<UDataFitnessConfig> FitnessList
    {
        get
        {
            if (fitnessList == null)
            {
                fitnessList = UDataManager.Find<UDataFitnessConfig>();
            }
            return fitnessList;
        }
    }

    public static int GetUnlockCount()
    {
        return FitnessList.FindAll(data => data.isGet()).Count;
    }

    /// <summary>
    /// The next item to unlock, or null once all are unlocked.
    /// </summary>
    public static UDataFitnessConfig GetUnLockItem()
    {
        return FitnessList.Find(data => !data.isGet());
    }

    /// <summary>
    /// The sprite of the item at a level: entry level - 1 of its levelModel list "a,b,c".
    /// </summary>
    public static string GetLevelModel(UDataFitnessConfig data, int level)
    {
        return data.levelModel.Split(',')[level - 1];
    }

    public static int GetFitnessLevel(int fitnessId)
    {
        return DataManager.getLevel(fitnessId);
    }

    public static UDataFitLevelConfig GetLevelDataByLvel(int level)
    {
        if (levels == null)
        {
            levels = UDataManager.Find<UDataFitLevelConfig>();
        }
        return levels.Find(data => data.id == level);
    }
}
