/*
 * Shows a row of images as filled, alternate or empty by swapping sprites, and reports how many
 * slots are filled and how many exist.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UILevelStar : MonoBehaviour {
    public List<Image> m_listBlood;
    public Sprite m_stringBlood;
    public Sprite m_stringEmpty;
    public Sprite m_stringOther;
    int m_bloodNumber;
    int m_bloodOther;
    public void init(int count,int other = 0)
    {
        // The filled count is clamped to the number of images. A negative count fills nothing, and
        // an oversized one fills every slot.
        m_bloodNumber = Mathf.Clamp(count, 0, m_listBlood.Count);
        m_bloodOther = other;
        for (int i = 0; i < m_listBlood.Count; i++)
        {
            GameHelper.SetSpriteCustom(m_listBlood[i],i<m_bloodNumber?m_stringBlood:m_stringEmpty);
             
            // The branch sets each slot's final sprite. It is unclamped, so `other` marks the
            // slots from the filled count up to index other-1. For example, init(1,2) over three
            // images gives blood, other, empty.
            if (i < m_bloodNumber)
            {
                GameHelper.SetSpriteCustom(m_listBlood[i], m_stringBlood);
            }
            else if (i < other)
            {
                GameHelper.SetSpriteCustom(m_listBlood[i], m_stringOther);
            }
            else
            {
                GameHelper.SetSpriteCustom(m_listBlood[i], m_stringEmpty);
            }
        }
    }
    public int GetBloodNumber()
    {
        return m_bloodNumber;
    }
    public int GetBloodCount()
    {
        return m_listBlood.Count;
    }

    [ContextMenu("test")]
    void test()
    {
        // Context-menu preview of one filled slot followed by one alternate slot.
        init(1,2);
    }
}
