using System.Collections.Generic;

/// <summary>
/// 体能项目的管理类: a fitness item's level is its DataManager level; each level's data is the
/// fitness level row with that id.
/// </summary>
public static class DataManagerFitness
{
    private static List<UDataFitLevelConfig> levels = null;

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
