/*
 * Holds one generic setting row whose type, value and description are all kept as strings, and
 * InitValues forwards id, name and those three to AddValue.
 */
using UnityEngine;
using UTools;
using System.Linq.Expressions;

public class UDataGameConfig : UDataBase {
    #region
	public const string valType_类型 = "valType"; 
	public const string val_字符值 = "val"; 
	public const string info_说明 = "info"; 
	
	
    #endregion
    public const int MIN_ID = 16000;
    public const int MAX_ID = 16998;


	private string _valType;
	private string _val;
	private string _info;

	/// 类型
	public string valType { get { return _valType; } set { _valType = value; } }
	/// 字符值
	public string val { get { return _val; } set { _val = value; } }
	/// 说明
	public string info { get { return _info; } set { _info = value; } }

    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(valType_类型, valType);
        // val is forwarded as raw text; nothing here converts it according to valType.
        AddValue(val_字符值, val);
        AddValue(info_说明, info);
    }
}
