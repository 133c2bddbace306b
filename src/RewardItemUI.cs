/*
 * Fills a reward slot's widgets (an icon, a count label, an extra object shown or hidden, and a
 * second image) from an item or from ready-made strings. Each widget is skipped when unassigned.
 * Item-based overloads look up the icon through DataManagerItem by item id and format the count
 * into the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardItemUI : MonoBehaviour {
	public Text m_labNum;
    public Image m_icon;
    public GameObject m_other;
    public Image m_image;

    public void init(Item item, string format = "X{0}", bool isShowOther = false,Sprite sprite = null)
    {
        if (m_icon != null)
            GameHelper.SetSpriteCustom(m_icon, DataManagerItem.getDataByID(item.id).icon);
        if (m_labNum != null)
            m_labNum.text = string.Format(format, item.Count);
        if (m_other != null)
        {
            m_other.SetActive(isShowOther);
        }
        if (m_image != null)
        {
            GameHelper.SetSpriteCustom(m_image, sprite);
        }
    }

    /// <summary>
    /// Here label is shown as given, with no count formatted into it.
    /// </summary>
    public void init(string icon, string label, bool isShowOther, string sprite)
    {
        if (m_icon != null)
            GameHelper.SetSpriteCustom(m_icon, icon);
        if (m_labNum != null)
            m_labNum.text = label;
        if (m_other != null)
        {
            m_other.SetActive(isShowOther);
        }
        if (m_image != null)
        {
            GameHelper.SetSpriteCustom(m_image, sprite);
        }
    }
    public void init(Item item, string format, bool isShowOther, string sprite)
    {
        // Resolves the icon and label first, then reuses the string overload.
        init(DataManagerItem.getDataByID(item.id).icon, string.Format(format, item.Count), isShowOther, sprite);
    }
    public void init(int itemID, int count, string format = "X{0}", bool isShowOther = false)
    {
        // Three arguments select the Sprite overload, so m_image gets a null sprite.
        init(new Item(itemID, count), format, isShowOther);
    }
}
