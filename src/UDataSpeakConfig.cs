using UTools;
using UnityEngine;

/// <summary>
/// 对话表
/// </summary>
public class UDataSpeakConfig:UDataBase
{
    /// <summary>
    /// The key text is "onlyOne" while the Chinese label says repeat display; the stored bool is
    /// whatever the column holds, with no inversion here.
    /// </summary>
    public const string onlyOne_重复显示 = "onlyOne";
    public const string Break_是否可跳过 = "Break";
    public const string Background_是否遮罩 = "Background";
    public const string headItemID_角色名称 = "headItemID";
    public const string messeage_对话 = "messeage";
    public const string appearWay_显示位置 = "appearWay";
    public const string time_对话时间 = "time";
    public const string sound_音效文件 = "sound";
    /// <summary>
    /// Inclusive ID bounds for dialogue lines, 13001 to 13999.
    /// </summary>
    public const int MIN_ID = 13001;
    public const int MAX_ID = 13999;

		/// <summary>
		/// 重复显示
		/// </summary>
    private bool m_onlyOne;
		/// <summary>
		/// 是否可跳过
		/// </summary>
    private bool m_Break;
		/// <summary>
		/// 是否遮罩
		/// </summary>
    private bool m_Background;
		/// <summary>
		/// 角色名称
		/// </summary>
    private string m_headItemID;
		/// <summary>
		/// 对话
		/// </summary>
    private string m_messeage;
		/// <summary>
		/// 显示位置
		/// </summary>
    private string m_appearWay;
		/// <summary>
		/// 对话时间
		/// </summary>
    private int m_time;
		/// <summary>
		/// 音效文件
		/// </summary>
    private string m_sound;

		/// <summary>
		/// 重复显示
		/// </summary>
		public bool onlyOne { get{return m_onlyOne;} set{m_onlyOne = value;} }
		/// <summary>
		/// 是否可跳过
		/// </summary>
		public bool Break { get{return m_Break;} set{m_Break = value;} }
		/// <summary>
		/// 是否遮罩
		/// </summary>
		public bool Background { get{return m_Background;} set{m_Background = value;} }
		/// <summary>
		/// 角色名称
		/// </summary>
		public string headItemID { get{return m_headItemID;} set{m_headItemID = value;} }
		/// <summary>
		/// 对话
		/// </summary>
		public string messeage { get{return m_messeage;} set{m_messeage = value;} }
		/// <summary>
		/// 显示位置
		/// </summary>
		public string appearWay { get{return m_appearWay;} set{m_appearWay = value;} }
		/// <summary>
		/// 对话时间
		/// </summary>
		public int time { get{return m_time;} set{m_time = value;} }
		/// <summary>
		/// 音效文件
		/// </summary>
		public string sound { get{return m_sound;} set{m_sound = value;} }
	/// <summary>
	/// 初始化所有数据
	/// </summary>
	public override void InitValues() {
        AddValue("id", this.id.ToString());
        AddValue("name", this.name);
        // Bool.ToString gives "True" or "False" with a capital letter, so anything reading these
        // keys must match that exact case.
        AddValue(onlyOne_重复显示, this.onlyOne.ToString());
        AddValue(Break_是否可跳过, this.Break.ToString());
        AddValue(Background_是否遮罩, this.Background.ToString());
        // headItemID is a string here even though its name ends in ID, so it is registered without
        // any number conversion.
        AddValue(headItemID_角色名称, this.headItemID);
        AddValue(messeage_对话, this.messeage);
        AddValue(appearWay_显示位置, this.appearWay);
        // The dialogue time is an int, so an unset value is registered as "0".
        AddValue(time_对话时间, this.time.ToString());
        AddValue(sound_音效文件, this.sound);
    }
}
