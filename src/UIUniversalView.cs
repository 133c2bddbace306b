/*
 * A single shared dialog panel. Awake stores the component in a static field, and the static Show
 * activates it and fills in the title, message, optional item sprite, finger hints and a one- or
 * two-button layout. Show needs Awake to have run first, or the instance is null. OK reports true
 * and close reports false through the stored callback. Neither of them hides the panel; Hide does
 * that.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIUniversalView : MonoBehaviour {
   
    public const string c_name = "UIUniversalView";
    /// <summary>
    /// Set by Awake, so the most recently awakened panel is the one Show and Hide act on.
    /// </summary>
    static UIUniversalView instance;

    public Text m_labelTitle;
    public Image m_spriteItem;
    public Text m_labelInfoItem;
    public Text m_labelInfo;
    public Text m_labelOK;
    public Text m_labelCancel;
    public Button m_buttonOK;
    public Button m_buttonCancel;
    public List<GameObject> m_listOne;
    public List<GameObject> m_listTwo;
    public GameObject m_objectFingerOK;
    public GameObject m_objectFingerCancel;
    /// <summary>
    /// Optional hook that is invoked every time the dialog is filled, if it has been assigned.
    /// </summary>
    public static CallBack_Void s_callbackMusic;
    CallBack_Void_B m_callback;
    public Text m_textInfoOther;
    /// <summary>
    /// Zero means the designed button position has not been recorded yet.
    /// </summary>
    Vector3 m_vec3OK = Vector3.zero ;
    Vector3 m_vec3Cancel  = Vector3.zero;
    public void Awake()
    {
        instance = this;
    }
    public static void Show(string title,string info,string spriteName,
        string ok,string cancel,
        CallBack_Void_B callback,bool fingerOK = false,bool fingerCancel = false,int depth = -1,string stringOther = null
        
        )
    {
        instance.gameObject.SetActive(true);
        instance.init(title,info,spriteName,ok,cancel,callback,fingerOK,fingerCancel,stringOther);
    }
    void initPosition()
    {
       
        // This is read before RefreshButton first moves the OK button, so later calls still
        // restore the layout positions. A button placed exactly at the local origin is re-read on
        // every call.
        if (Vector3.zero == m_vec3OK)
        {

            m_vec3OK = m_buttonOK.transform.localPosition;
            
        }

        if (Vector3.zero == m_vec3Cancel)
        {
            m_vec3Cancel = m_buttonCancel.transform.localPosition;
        }
        
    }
    void RefreshTitleInfoItem(string title,string info,string item,string other)
    {
        // A null or empty title falls back to a fixed default caption.
        if(string.IsNullOrEmpty(title))
        {
            title = "提 示";
        }

        m_labelTitle.text = title;
        GameHelper.SetSpriteCustom(m_spriteItem,item);
        // With no sprite, the message goes in the plain label. Otherwise it goes in the label
        // beside the item. Each branch hides the other label's parent, so only one layout shows.
        if (string.IsNullOrEmpty(item))
        {    
            m_labelInfo.text = info;
            m_labelInfo.transform.parent.gameObject.SetActive(true);
            m_labelInfoItem.transform.parent.gameObject.SetActive(false);
            
        }
        else
        {
            m_labelInfoItem.text = info;
            m_labelInfoItem.transform.parent.gameObject.SetActive(true);
            m_labelInfo.transform.parent.gameObject.SetActive(false);
        }

        m_textInfoOther.text = other;
        
    }
    void RefreshButton(string ok,string cancel)
    {
        m_labelOK.text = ok;
        m_labelCancel.text = cancel;
        // An empty cancel text selects the single-button layout. OK is centred between the two
        // recorded positions; for example, (-100,0,0) and (100,0,0) give (0,0,0).
        if(string.IsNullOrEmpty(cancel))
        {
            foreach (var item in m_listTwo)
            {
                item.SetActive(false);
            }
            foreach (var item in m_listOne)
            {
                item.SetActive(true);
            }
            m_buttonOK.transform.localPosition = (m_vec3OK+m_vec3Cancel)/2f;
           
           

        }
        else
        {
            foreach (var item in m_listOne)
            {
                item.SetActive(false);
            }
            foreach (var item in m_listTwo)
            {
                item.SetActive(true);
            }
            // Both positions are restored, so an earlier single-button call does not leave OK
            // centred.
            m_buttonOK.transform.localPosition = m_vec3OK;
            m_buttonCancel.transform.localPosition = m_vec3Cancel;
        }

    }
    void RefreshFinger(bool fingerOK,bool finggerCancel)
    {

        m_objectFingerOK.SetActive(fingerOK);
        m_objectFingerCancel.SetActive(finggerCancel);
    }
    protected void init(string title, string info, string spriteName,
        string ok, string cancel, CallBack_Void_B calback, bool fingerOK, bool fingerCancel,
        string other
        )
    {

        m_callback = calback;
        if(null != s_callbackMusic)
        {
            s_callbackMusic();
        }

        // Positions must be captured before RefreshButton moves the OK button.
        initPosition();
        RefreshTitleInfoItem(title,info,spriteName,other);
        RefreshFinger(fingerOK,fingerCancel);
        RefreshButton(ok,cancel);
    }

    public void OnClose()
    {
        if (null != m_callback)
        {
            m_callback(false);
        }
    }
    public void OnClickOK()
    {
        if (null != m_callback)
        {
            m_callback(true);
        }
    }
    public static void Hide()
    {
        instance.gameObject.SetActive(false);
    }
}
