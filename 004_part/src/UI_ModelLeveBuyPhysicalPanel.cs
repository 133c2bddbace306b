using UnityEngine;

/// <summary>
/// The stamina purchase panel, built from its view the first time it is shown.
/// </summary>
public class UI_ModelLeveBuyPhysicalPanel : MonoBehaviour
{
    private static UI_ModelLeveBuyPhysicalPanel s_instance;

    public static void Show()
    {
        if (s_instance == null)
        {
            GameObject panel = (GameObject)Instantiate(Resources.Load<GameObject>("UI_ModelLeveBuyPhysicalPanel"));
            s_instance = panel.GetComponent<UI_ModelLeveBuyPhysicalPanel>();
        }
        s_instance.gameObject.SetActive(true);
    }
}
