/*
 * Declares the shared vocabulary of the game: enums for item IDs, pay positions, ad slots, timers
 * and game modes, string tags, callback delegate types, and the interfaces for payable items. None
 * of it has executable logic; other code passes these values and delegates around. IPayData
 * extends IItemData, IManager exposes a list of IPayData, and the Callback_IPayData_V and
 * Callback_B_IPayData delegates produce or test such objects, which ties the pay-related types
 * together.
 */
using GMGSDK;
using UnityEngine;
using System;
using System.Collections.Generic;
using UTools;
using UnityEngine.UI;
using DG.Tweening;
using Data;

/// <summary>
/// IOS消费时的唯一身份证明头  
/// </summary>
public enum TypeIOSPayIdentifier
{
    /// <summary>
    /// Values run from 7 to 13 with 11 unused, so casting 11 to this enum gives an unnamed value.
    /// </summary>
    专属腰带 = 7,
    捕王机甲 = 8,
    超强铠甲 = 9,
    超强觉醒 = 10,
    凯兽合体 = 12,
    铠甲合体 = 13
}

//充值的位置定义
public enum PayPosCustom
{
    /// <summary>
    /// The negative members sit below every real position; real positions start at 1, jump from 24
    /// to 30, and the push entries begin at 100.
    /// </summary>
    AUTO = -3,                  //自动购买
    UnDefine = -2,              //没有意义的默认值
    None = -1,                  //无

    AD = 1,                     //广告退出界面
    选人界面 = 2,
    武器界面 = 3,
    宠物界面 = 4,
    坐骑界面 = 5,
    换肤界面 = 6,
    选关界面 = 7,
    关前推送界面 = 8,
    结算推送界面 = 9,
    升级界面 = 10,
    游戏中升级界面 = 11,
    商店界面 = 12,
    十连抽界面 = 13,
    大转盘界面 = 14,
    VIP界面 = 15,
    运行界面 = 16,
    死亡复活界面 = 17,
    提升能力界面 = 18,
    账号升级界面 = 19,
    掉落礼包 = 20,
    大礼包界面 = 21,
    关卡结算界面 = 22,
    翻牌界面 = 23,
    结束重新开始游戏界面 = 24,

    装备界面 = 30,
    试衣间 = 31,
    在线奖励界面 = 32,
    热气球界面 = 33,
    船界面 = 34,
    全明星赛入口 = 35,
    导演的礼物界面 = 36,
    重走世界尽头入口 = 37,
    学习技能界面 = 38,
    实物转盘界面 = 39,
    重新录制 = 40,
    购买红包炸弹 = 41,
    装扮界面 = 42,
    帽子界面 = 43,
    背包界面 = 44,
    鱼界面 = 45,
    春日防卫队界面 = 46,
    春日防卫队升级界面 = 47,
    船升级界面 = 48,
    春日防卫队主界面 = 49,
    提升战力界面 = 50,
    提示界面 = 51,
    活动界面 = 52,
    捕鱼争霸赛详情界面 = 53,
    道具购买界面 = 54,
    继续追击界面 = 55,
    备战界面 = 56,
    主界面 = 57,
    关卡详情界面 = 58,
    体力界面 = 59,
    宠物小视频界面 = 60,
    武器小视频界面 = 61,
    选关宠物浮动界面 = 62,
    选关宠物固定界面 = 63,
    已拥有界面 = 64,
    翅膀界面 = 65,
    选关守望先锋界面 = 66,
    选关翅膀界面 = 67,

    //推送
    推送封面到选人 = 100,
    推送选人到宠物 = 101,
    推送选人到武器 = 102,
    推送游戏到主菜单 = 103,
    推送大地图到主菜单 = 104,
    推送loading到封面 = 105,
    推送游戏到大地图 = 106,
    推送选人到大地图 = 107,

}

public enum TypeTimer
{
    /// <summary>
    /// No explicit values, so the members are 0, 1 and 2 in declaration order.
    /// </summary>
    Hours_Minuts_Seconds,
    Minuts_Seconds,
    Seconds
}

public enum TypeVideo
{
    None,
    Diamond,
    Coin
}

public enum TypeVideoCome
{
    Home,
    首页,
    暂停,
    选人
}

public enum TypeVideoAD
{
    /// <summary>
    /// 封面插屏 is set to 1, so the unassigned members after it count up: 人物插屏 2, 选人插屏 3, 建造插屏 4, 结算插屏
    /// 5; every other member has an explicit negative value.
    /// </summary>
    计费不足提示框 = -7,

    封面插屏 = 1,
    人物插屏,
    选人插屏,
    建造插屏,
    结算插屏,

    商城 = -9,
    选人界面 = -8,
    封面 = -4,
    宠物界面 = -3,
    推送 = -2,

    死亡复活 = -10,
}

public enum TypeProp
{
    /// <summary>
    /// Numbering starts at 3, so the values 0 to 2 have no name.
    /// </summary>
    Double = 3,
    Shield = 4,
    Clear = 5
}

public enum TypeButtonPay
{
    None = 0,
    /// <summary>
    /// Unassigned members count up from Unlock = 1, giving Upgrade 2, Reborn 3, QuickUpgrade 4,
    /// QuickReborn 5 and GetFree 6.
    /// </summary>
    Unlock = 1,//解锁
    Upgrade,//升级
    Reborn,//涅槃
    QuickUpgrade,//快速升级
    QuickReborn,//快速涅槃
    GetFree//免费领取
}

public enum GameModel
{
    None = 0,           // 数据异常
    /// <summary>
    /// No member has the value 2, so a stored 2 cast to GameModel matches neither mode nor None.
    /// </summary>
    冒险模式 = 1,
    经典模式 = 3
}

public enum DealReason
{
    /// <summary>
    /// Numbered 0 to 4, while TypeButtonPay starts Unlock at 1, so converting between the two enums
    /// by integer value shifts each shared name by one.
    /// </summary>
    Unlock,          // 解锁
    Upgrade, 	     // 升级
    QuickUpgrade,    // 快速升级
    QuickReborn,	 // 快速涅槃
    Other	         // 其他
};

/// <summary>
/// These are compile-time constants, so their text is copied into calling code at build time.
/// </summary>
public static class TagString
{
    public const string Role = "role";
    public const string Package = "package";
    public const string Equipment = "equipment";
    public const string Hat = "hat";
    public const string Backpack = "backpack";
    public const string Skin = "skin";
    public const string Pet = "pet";
    public const string Collocation = "collocation";
    public const string Fish = "fish";
    public const string Fitness = "fitness";
    public const string Ship = "ship";
    public const string Rider = "rider";
    public const string Companion = "companion";
    public const string Fragment = "fragment";//模块
    public const string Prop = "prop";//道具
    /// <summary>
    /// Wing and Driver start with a capital letter unlike the other tags, and == on strings is
    /// case-sensitive, so "wing" would not equal Wing.
    /// </summary>
    public const string Wing = "Wing";//翅膀
    public const string Driver = "Driver";//驾驶员
}

/// <summary>
/// Several names share a value: Pet and Pet_Start are 18001, BonusAdd and BonusId 19101, CoinAdd
/// and CoinsId 19102, Role1 and Player_Start 1000, Time and 红包炸弹 808. ToString on such a value
/// yields just one of the names, and which one is not specified.
/// </summary>
public enum ItemIDCustom
{
    None = 0,
    Diamond = 1,
    Coin = 2,
    FishQun1 = 3,
    FishQun2 = 4,
    FishQun3 = 5,
    FitnessCoin = 6,
    
    血包 = 10,      //血包道具
    Pet_Skill  = 11,

    Magnet = 20,
    RideShard = 21,
    Pet = 18001,
    Pet_Start = 18001,
    Task_start = 18100,

    BonusAdd = 19101,
    CoinAdd = 19102,

    Suipian1 = 51,
    PetNet = 70,

    Fish1 = 71,
    Fitness = 201,
    ToyCard2 = 202,
    ToyCard3 = 203,
    ToyCard4 = 204,
    Physical = 240,//体力
    SceneID_Start = 301,

    人物血量 = 401,//血包道具
    Resurrect = 800,//复活机会

    Lottery = 801,//摇奖机会
    Free_Game = 802,
    Level_Star = 804,//闯关星星
    Car = 805,
    Boomb = 806,//炸弹道具
    Grass = 807,
    Time = 808,//限时极速
    Oil = 820,//头油
    Equip_Start = 850,
    Skin_Start = 900,

    Rider_Start = 930,

    Snow_Board = 960,//滑雪板

    Role1 = 1000,
    Player_Start = 1000,
    HpRecover = 1001,
    YiJiBiSha = 1002,
    PAOZHU = 1003,

    Role_UI = 1004,

    ReelStart = 1020,

    FragmentStart = 1040,

    WeaponStart = 1100,
    Weapon = 4001,

    GameLevel = 1150,
    Egg = 1160,

    VIP = 5001,
    BonusId = 19101,
    CoinsId = 19102,
    HPId = 19103,
    张小杰 =  103,
    红包炸弹 = 808,
    实物转盘消耗 = 300,
    在线领取奖励 = 3000,
    导演的礼物 = 3001,
    翻牌界面消耗 = 3002,
    重新录制 = 3003,
    兑换券瓦努阿图 = 2000,
    兑换券加拿大 = 2001,
    兑换券澳大利亚 = 2002,
    兑换券斯里兰卡 = 2003,
    兑换券古巴 = 2004,
    兑换券泰国 = 2005,
    兑换券日本 = 2006,
    话费 = 2007,
    红包 = 2008,

    Skill = 150,            //技能
    Hat = 400,              //头部
    Backpack = 500,         //背部
    Collocation = 600,      //装扭
    Package = 120,          //宝箱
    Fish = 1200,
    Ship = 1300,            //战舰
    Companion = 1400,       //伙伴

    Wing = 9001,            //翅膀
    Mount = 8001,           //坐骑
}

[System.Serializable]
public delegate bool CallBack_Bool_V();

public delegate void CallBack_Void();

public delegate void CallBack_Void_B(bool isOk);

public delegate void CallBack_Void_I(int i);

//充值相关的委托定义
public delegate GameObject Callback_GameObject_V();
public delegate IPayData Callback_IPayData_V();
public delegate void Callback_V_III( int itemID, int oldLevel, int newLevel);
public delegate int Callback_I_ListString(List<string> ls);
public delegate void Callback_V_BIS(bool result, int chargeId, string productIdentifier);
public delegate bool Callback_B_IPayData(IPayData data);

public delegate void CallBack_Void_callbackVB(CallBack_Void_B callbackVb);

/// <summary>
/// 收集开始/结束回调  
/// </summary>
/// <param name="finished"> 收集开始时，finished == 0 ; 收集结束，(Counted == finished)  </param>
/// <param name="Counted"> 一共有多少项需要进行初始化操作 </param>
public delegate void Callback_Void_II(int finished, int Counted);

public interface IManager
{
    /// <summary>
    /// Alongside the read-only list of payable entries, the interface exposes both a single current
    /// ID and a list of current IDs, each with a setter.
    /// </summary>
    List<IPayData> IData { get; }
    int ICurrentID{get;set; }
    List<int> ICurrentIDs { get; set; }
}

public interface IItemData
{
    Item Iitem { get; }
}

public interface IPayData : IItemData
{
    void dealSuccess(DealReason reason, int toLevel);

    int getPayConfigIDUnlock();

    /// <summary>
    /// This is the only pay-config getter that takes a level argument; the unlock, quick-reborn and
    /// quick-upgrade getters take none.
    /// </summary>
    int getPayConfigIDUpgradeByLevel(int level);

    int getPayConfigIDQuickReborn();

    int getPayConfigIDQuickUpgrade();

    int getMaxLevel();

    int getMinLevel();

    bool isGet();

    int getRebornMaxCount();

    int getMaxLevelOffset();

    bool isQuickUpgradeAndQuickReborn();
}

public interface IPropertyData
{
    int getPropertyDataByLevel(int level);
}


/// <summary>
/// 方法执行类型,
/// 0 : 智能尝试;
/// 1 : 手动;
/// </summary>
public enum TypeLoad
{
    Intelligent,
    Manually
}

public enum TypeModelSpecial
{
    /// <summary>
    /// Numbering starts at 501, so Boss争霸 is 502.
    /// </summary>
    经典模式 = 501,
    Boss争霸,
}
