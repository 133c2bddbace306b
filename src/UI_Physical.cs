/*
 * Shows the current physical count and its recovery countdown, refreshing both every second in a
 * coroutine started on enable and stopped on disable. Once ModelLevelManager reports permanent
 * status, the texts switch to a fixed permanent label, the button is shown, and the updates stop.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_Physical : MonoBehaviour
{
    public Text physicalPoint;
    public Text remainTime;
    public Transform button;


    void OnEnable()
    {
		StartCoroutine ("showPhysicalMessage");
		if (ModelLevelManager.instance.isPermanent() && ModelLevelManager.instance.getPhysicalNumber() >= ModelLevelManager.instance.getMaxPhysicalNumber()) {
            stopUpdatePhysicalMessage();
        }
    }

    public void OnClickBuyPhysicalButton()
    {    
        UI_ModelLeveBuyPhysicalPanel.Show();
    }

    void stopUpdatePhysicalMessage()
    {
        physicalPoint.text = ConstType.PERMANENT_PHYSICAL;
        remainTime.text = "";
        button.gameObject.SetActive(true);
        // The coroutine is stopped by its string name, which only works because it was started
        // with the string overload of StartCoroutine.
        StopCoroutine("showPhysicalMessage");
    }

    
    IEnumerator showPhysicalMessage()
    {        

        while (true)
        {
            physicalPoint.text = "x" + ModelLevelManager.instance.getPhysicalNumber();
			if(ModelLevelManager.instance.getPhysicalNumber() >= ModelLevelManager.instance.getMaxPhysicalNumber())
			{
				remainTime.text = "";
			}else
			{
				remainTime.text = ModelLevelManager.instance.getRemainTimeForRecoverPhysicalString();
			}

			if (ModelLevelManager.instance.isPermanent())
			{
				stopUpdatePhysicalMessage();
			}
            // Waits one second between refreshes, so the countdown text is at most one second
            // stale.
            yield return new WaitForSeconds(1);
        }
    }
    public void OnDisable()
    {
        StopCoroutine("showPhysicalMessage");
    }
}
