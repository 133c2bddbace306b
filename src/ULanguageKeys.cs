/// <summary>
/// Defines public const string keys, each holding exactly the same text as its own identifier, so
/// callers can write a key by member name and have a misspelled name caught by the compiler rather
/// than at lookup. Because they are const, the values are copied into each calling assembly at
/// compile time, so changing a value or renaming a member only takes effect in callers after they
/// are recompiled. The class holds no state and no methods.
/// </summary>
public class ULanguageKeys
{
		/// <summary>
		/// An identifier cannot start with a digit, so these keys carry a leading underscore, and
		/// that underscore is part of the stored key text too.
		/// </summary>
		public const  string _1 = "_1";
		public const  string _2 = "_2";
		public const  string AboutPanel_Info = "AboutPanel_Info";
		public const  string AppName = "AppName";
		public const  string Common_Coin = "Common_Coin";
		public const  string Common_Diamond = "Common_Diamond";
		/// <summary>
		/// This differs from Common_OneKeyUpGrade by one letter, so the two are separate keys, each
		/// looked up on its own.
		/// </summary>
		public const  string Common_OnKeyUpGrade = "Common_OnKeyUpGrade";
		public const  string GamePanel_DeadthTip = "GamePanel_DeadthTip";
		public const  string hi = "hi";
		public const  string id = "id";
		public const  string MainPanel_StartButtonName = "MainPanel_StartButtonName";
		public const  string Pet_Fight = "Pet_Fight";
		public const  string PetFarmTip = "PetFarmTip";
		public const  string TaskTarget = "TaskTarget";
		/// <summary>
		/// Buy, Common_Buy and _购买 are three distinct strings, so each resolves independently.
		/// </summary>
		public const  string Buy = "Buy";
		/// <summary>
		/// The leading underscore is kept in both identifier and value, so lookups must include it.
		/// </summary>
		public const  string _购买 = "_购买";
		public const  string _免费复活 = "_免费复活";
		public const  string _奖励 = "_奖励";
		public const  string _复活 = "_复活";
		public const  string _升级 = "_升级";
		public const  string _解锁 = "_解锁";
		public const  string _去收集 = "_去收集";
		public const  string _积分加成 = "_积分加成";
		public const  string _金币加成 = "_金币加成";
		public const  string _锻炼 = "_锻炼";
		public const  string _学习 = "_学习";
		public const  string _收钱 = "_收钱";
		public const  string AlredyMaxLevel = "AlredyMaxLevel";
		public const  string baaaaa = "baaaaa";
		public const  string BuilderLevel = "BuilderLevel";
		public const  string Common_Attack = "Common_Attack";
		public const  string Common_Buy = "Common_Buy";
		public const  string Common_Continue = "Common_Continue";
		public const  string Common_Defense = "Common_Defense";
		public const  string Common_Driver = "Common_Driver";
		public const  string Common_Evelution = "Common_Evelution";
		public const  string Common_Feed = "Common_Feed";
		public const  string Common_Level = "Common_Level";
		public const  string Common_Life = "Common_Life";
		public const  string Common_OneKeyEvelution = "Common_OneKeyEvelution";
		public const  string Common_OneKeyFeed = "Common_OneKeyFeed";
		public const  string Common_OneKeyUpGrade = "Common_OneKeyUpGrade";
		public const  string Common_Pet = "Common_Pet";
		public const  string Common_Second = "Common_Second";
		public const  string Common_UpGrade = "Common_UpGrade";
		public const  string Common_WarWing = "Common_WarWing";
		public const  string Common_Weapon = "Common_Weapon";
		public const  string Complete = "Complete";
		public const  string ContinueKill = "ContinueKill";
		public const  string FightEquip = "FightEquip";
		public const  string GiveUp = "GiveUp";
		public const  string Upgrade = "Upgrade";
		public const  string Pet_ProduceTip = "Pet_ProduceTip";
		public const  string PetFarmTip1 = "PetFarmTip1";
		public const  string ProduceCoin = "ProduceCoin";
		public const  string ProduceTime = "ProduceTime";
		public const  string ReStart = "ReStart";
		public const  string skip = "skip";
}
