/*
 * Holds one food row with two ints and an image name, and InitValues passes id, name and those
 * three fields to AddValue under the const keys.
 */
using UnityEngine;

public class UDataFoodConfig : UDataBase {
    #region
    /// 饥饿值
	public const string hungerAdd_饥饿值 = "hungerAdd";
	/// 喜爱程度
	public const string like_喜爱程度 = "like";
	/// 图片名称
	public const string image_图片名称 = "image";
	
    #endregion
    public const int MIN_ID = 7000;
    public const int MAX_ID = 7998;

    private int _hungerAdd;
	private int _like;
	private string _image;

	/// 饥饿值
	public int hungerAdd { get { return _hungerAdd; } set { _hungerAdd = value; } }
	/// 喜爱程度
	public int like { get { return _like; } set { _like = value; } }
	/// 图片名称
	public string image { get { return _image; } set { _image = value; } }
	
    public override void InitValues() {
		AddValue("id", id.ToString());
        AddValue("name", name);
        // hungerAdd and like are converted with ToString, so 15 becomes "15"; image is passed
        // unchanged, so a null stays null.
        AddValue(hungerAdd_饥饿值, hungerAdd.ToString());
        AddValue(like_喜爱程度, like.ToString());
        AddValue(image_图片名称, image);
    }
}
