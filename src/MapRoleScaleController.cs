/*
 * Hides the object by setting its scale to zero, or shows it at once at scale 25.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapRoleScaleController : MonoBehaviour {

    public void StartScaleTweenSmall()
    {
        gameObject.transform.localScale = Vector3.zero;
    }
    public void StartScaleTweenBig()
    {
        gameObject.transform.localScale = Vector3.one * 25;
    }
}
