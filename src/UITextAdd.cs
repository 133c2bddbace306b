using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A number label on a Text: init shows the value it counts to.
/// </summary>
public class UITextAdd : MonoBehaviour
{
    public void init(int value)
    {
        GetComponent<Text>().text = value.ToString();
    }
}
