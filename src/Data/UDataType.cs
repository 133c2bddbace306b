using UTools;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// 数据类别
    /// </summary>
    public enum UDataType
    {
        /// <summary>
        /// 未定义 takes the default value 0, so an unset UDataType field reads as 未定义.
        /// </summary>
        未定义,
        /// <summary>
        /// Every member after 未定义 is numbered implicitly by position, so inserting, removing or
        /// reordering an entry renumbers all the entries after it.
        /// </summary>
        UDataItem,           //道具
        UDataRole,           //角色
        UDataSkill,          //技能
        UDataBuff,           //BUFF
        UDataEquip,          //装备
        UDataShop,           //商店
        UDatapayConfig,       //支付
        UDataSoundGroup,     //声情组 [声情]
        UDataSoundProp,      //声情道具[声情]
        UDataPetConfig,      //宠物[居家宠物]
        UDataFoodConfig,     //食物[居家宠物]
        UDataMountConfig,    //坐骑[骑乘]
        UDataWingsConfig,    //翅膀[羽翼]
        UDataPackageConfig,  //作业本[作业本作业本]
        UDataLevelConfig,    //游戏[有求必应]
        UDatabuildConfig,    //家园要求[家园]
        UDataSpeakConfig,    //发声[钢琴]
        UDataGameConfig,     //游戏
        UDataEnum,           //枚举类型
        UDataFitnessConfig,  //项目类型

        /// <summary>
        /// Numbering continues straight on from UDataFitnessConfig with no gap.
        /// </summary>
        UDataFitLevelConfig, //体能项目等级升级
        UDatasimulatePetConfig, //体能项目小扣数据
        UDataTaskConfig,   //任务
        UDataRoleBuffConfig,//角色BuffConfig表,配置角色的buff
        UDataSceneConfig,  //场景
        role = UDataRole,
        pet = UDataPetConfig,
        mount = UDataMountConfig,
        wing = UDataWingsConfig,
        equip = UDataEquip,
        PLAYER = UDataRole,
        PET = UDataPetConfig,
    }


}
