using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stamina purchase panel, built from its view the first time it is shown. It offers
/// ConstType.physical_coin_number points for coins or diamonds, and ModelLevelConfig.physicAdd
/// through billing; the points are given only once the price is paid.
/// </summary>
public class UI_ModelLeveBuyPhysicalPanel : MonoBehaviour
{
    private static UI_ModelLeveBuyPhysicalPanel s_instance;

    public Text m_labelNumber;
    public Text m_labelCoin;
    public Text m_labelDiamond;
    public PayButtonConfig m_payButton;

    public static void Show()
    {
        if (s_instance == null)
        {
            GameObject panel = Instantiate(Resources.Load<GameObject>("UI_ModelLeveBuyPhysicalPanel"));
            s_instance = panel.GetComponent<UI_ModelLeveBuyPhysicalPanel>();
        }
        s_instance.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        m_labelNumber.text = "x" + ConstType.physical_coin_number;
        m_labelCoin.text = ConstType.physical_coin_price.ToString();
        m_labelDiamond.text = ConstType.physical_diamond_price.ToString();
        m_payButton.init(DataManager.getDataByID((int)ItemIDCustom.Physical).getPayItem(UDealPayReason.Buy, ModelLevelConfig.physicAdd),
            () => !ModelLevelManager.instance.isPermanent(), "x" + ModelLevelConfig.physicAdd);
    }

    public void OnClickCoin()
    {
        buy((int)ItemIDCustom.Coin, ConstType.physical_coin_price);
    }

    public void OnClickDiamond()
    {
        buy((int)ItemIDCustom.Diamond, ConstType.physical_diamond_price);
    }

    public void OnClickPay()
    {
        if (ModelLevelManager.instance.isPermanent()) return;
        DataManager.getDataByID((int)ItemIDCustom.Physical).dealPay(UDealPayReason.Buy,
            paid => { if (paid) ModelLevelManager.instance.buyPhysical(ModelLevelConfig.physicAdd); },
            ModelLevelConfig.physicPayConfigId, ModelLevelConfig.physicAdd);
    }

    /// <summary>
    /// All or nothing: a player short of the price keeps what he has and gets no points.
    /// </summary>
    void buy(int currency, int price)
    {
        if (!ModelLevelManager.instance.isPermanent() && DataManager.useCount(currency, price))
            ModelLevelManager.instance.buyPhysical(ConstType.physical_coin_number);
    }
}
