/*
 * Holds inspector-set feature switches for the UI and payment buttons and exposes them through a
 * static instance that Awake assigns and keeps alive across scene loads. Callers read values
 * through the getters. When openAllSwitch is 1, the getters return fixed values instead of the
 * stored ones.
 */
using UnityEngine;
using Data;

public class PushControl : MonoBehaviour
{
	public int openAllSwitch;
	public int buttonPayConfig;
	public int buttonBuyQuickUpgrade;
	public int buttonBuyWing;
    public int buttonRMBSmall;
    public int ShowBtUI;
    public int PackageBigButton;
    public int isShowEndBuy;

    [HowinInspectorLabel("按钮字号减少值")]
    public int btnFontSize;


    /// <summary>
    /// Stays null until some instance's Awake runs; if several exist, the last one to wake replaces
    /// it.
    /// </summary>
    static private PushControl instance;

    static public PushControl Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;

        DontDestroyOnLoad(this);
    }

    public int GetAllSwitchValue()
    {
        return openAllSwitch;
    }

    public int GetButtonPayConfigValue()
    {
        // For example, openAllSwitch = 1 returns 1 even when buttonPayConfig is 0, while 0 or 2
        // returns buttonPayConfig unchanged.
        if (openAllSwitch == 1)
        {
            return 1;
        }
        else
        {
            return buttonPayConfig;
        }
    }

    public int GetButtonBuyQuickUpGradeValue()
    {
        if (openAllSwitch == 1)
        {
            return 0;
        }
        else
        {
            return buttonBuyQuickUpgrade;
        }
    }

    public int GetButtonBuyWingValue()
    {
        if (openAllSwitch == 1)
        {
            return 0;
        }
        else
        {
            return buttonBuyWing;
        }
    }

    public int GetbuttonRMBSmallValue()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        else
        {
            return buttonRMBSmall;
        }
    }

    public int GetShowBtUIValue()
    {
        if (openAllSwitch == 1)
        {
            // Under the global switch this forces 2, not 1, unlike most sibling getters.
            return 2;
        }
        else
        {
            return ShowBtUI;
        }
    }

    public int GetPackageBigButtonValue()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        else
        {
            return PackageBigButton;
        }
    }

    public int GetIsShowEndBuy()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        else
        {
            return isShowEndBuy;
        }
    }
}
