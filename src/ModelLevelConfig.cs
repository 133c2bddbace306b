/// <summary>
/// 旋转空间配置
/// </summary>
[System.Serializable]
public class ModelLevelConfig  {
    /// <summary>
    /// Shared config object. It stays null until getInstance or CreateDefaultConfig runs, and is
    /// replaced whenever "model_level_config" is reloaded.
    /// </summary>
    public static ModelLevelConfig instance;

    public const int endLessPayConfigId = 43;
    public const int physicPayConfigId = 42;

    public const int physicAdd = 10;

    static void Init( )
    {
        LoadModelLevelCfg();
    }

    static void LoadModelLevelCfg()
    {
        instance = CfgManager.Load<ModelLevelConfig>("model_level_config");
    }

    static void OnCfgUpgradeResult(string cfgName)
    {
        if (cfgName == "model_level_config")
        {
            LoadModelLevelCfg();
        }
    }

    /// <summary>
    /// 支付档位查询接口
    /// </summary>
    /// <returns></returns>
    public static ModelLevelConfig getInstance()
    {
        // If the load yields null, a new instance with the field defaults is used instead, so
        // getInstance does not return null.
        if (instance == null)
        {
            Init();
            if (instance == null)
                instance = new ModelLevelConfig();
        }
        return instance;
    }
    
    /// <summary>
    /// 创建默认配置
    /// </summary>
    public static void CreateDefaultConfig()
    {
        // Discards any loaded config in favour of defaults.
        instance = new ModelLevelConfig();
    }
}
