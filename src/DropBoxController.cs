/*
 * Decides, after a map is entered, whether to show a drop box. TryDrop does nothing when the level
 * disallows drops or on the first entry. On the second and third entries the box is always shown,
 * and on later entries it is shown when a roll from 0 to 99 reaches showRate. Rates read from an
 * underscore-separated string overwrite the fields before the roll.
 */
using UnityEngine;

public class DropBoxController : MonoBehaviour
{
    public GameObject box;
    public float maxY = 300;
    public float minY = -100;
    public float maxX = 200;
    public float minX = -200;

    private int coinRate = 35;
    private int propRate = 5;
    private int payRate = 30;
    private int giftRate = 30;
    private int showRate = 50;
    private DropType curDropType;

    public void TryDrop(int enterMapTimes,bool isWin)
    {
        if (!ModelLevelUIController.ModelLevelImpl.DropBox())
        {
            return;
        }
        if (enterMapTimes == 1) {
            return;
        }

        bool needDropBox = false;
        if (enterMapTimes == 2)
        {
            needDropBox = true;
        }
        else if (enterMapTimes == 3)
        {
            //必掉箱子
            needDropBox = true;
        }

        string rate = ModelLevelUIController.ModelLevelImpl.GetDropBoxRate();
        if (!string.IsNullOrEmpty(rate))
        {
            // Parts map to the coin, prop, pay, gift and show rates in that order, so
            // "40_5_25_30_60" sets showRate to 60. A part that fails to parse sets its field to 0.
            string[] values = rate.Split('_');
            if (values.Length > 0)
            {
                int.TryParse(values[0], out coinRate);
            }
            if (values.Length > 1)
            {
                int.TryParse(values[1], out propRate);
            }
            if (values.Length > 2)
            {
                int.TryParse(values[2], out payRate);
            }

            if (values.Length > 3)
            {
                int.TryParse(values[3], out giftRate);
            }
            if (values.Length > 4)
            {
                int.TryParse(values[4], out showRate);
            }

           

        }

        // With showRate 50, rolls from 50 to 99 show the box, which happens about half the time.
        if (needDropBox || (Random.Range(0,100) >= showRate))
        {
            box.SetActive(true);
            if (curDropType == DropType.PetGift)
            {
                return;
            }
        }
        else {
            box.SetActive(false);
        }
       

    }

    public void Hide() {
        box.SetActive(false);
    }

    Vector3 getRandomPos()
    {
        return new Vector3(Random.Range(minX,maxX), Random.Range(minY,maxY), 0);
    }
}
