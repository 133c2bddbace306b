/*
 * Shows the current task card: each goal's text, the reward slots, and a stamp on every goal whose
 * saved progress has reached its target. The claim button appears only when all goals are stamped.
 * Claiming pays out coin and diamond rewards, moves to the next card and zeroes its progress, and
 * the panel hides one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class TaskCardsUI : MonoBehaviour
{
    public const string c_name = "TaskCardsUI";

    private static TaskCardsUI s_instance;

    public List<GameObject> m_objectTaskItems;

    public List<GameObject> m_objectReward;

    public Button m_buttonGetReward;

    int m_task;
    TaskCardsItem m_taskItem;
    List<TaskCardsData> m_taskProgressList;

    public void Awake()
    {
        // Show relies on this static reference, so the object must have run Awake before Show is
        // called.
        s_instance = this;
    }

    public void OnEnable()
    {
    }

    /// <summary>
    /// 显示10次类型相同的游戏后，弹出该界面
    /// 该界面可以替换 -- 任务卡
    /// </summary>
    public static void Show()
    {
        s_instance.gameObject.SetActive(true);
        s_instance.refresh();
    }

    public void refresh()
    {
        // The progress list is fetched before the card, and both use the same current card ID.
        m_taskProgressList = TaskCardsManager.intance.getCompleteTaskCardsProgressList();
        m_task = TaskCardsManager.intance.m_curTask;
        m_taskItem = TaskCardsManager.intance.getTaskCards(m_task);
        refreshTask();
        refreshReward();
        refreshTaskProgress();
    }

    //刷新任务进度
    private void refreshTaskProgress()
    {
        bool allDone = true;
        //將數據刷新到界面
        for (int i = 0; i < m_taskItem.m_taskNumberList.Count; i++)
        {
            var spriteComplete = m_objectTaskItems[i].transform.Find("Spritestamp").gameObject;
            // A goal counts as done once progress reaches the target; for example, a target of 30
            // with progress 30 shows the stamp.
            if (m_taskItem.m_taskNumberList[i] <= m_taskProgressList[i].itemNumber)
            {
                //完成任务
                spriteComplete.SetActive(true);
            }
            else
            {
                spriteComplete.SetActive(false);
                allDone = false;
            }
        }
        // With no target counts, allDone stays true and the button is shown.
        m_buttonGetReward.gameObject.SetActive(allDone);
    }

    //刷新任务
    private void refreshTask()
    {
        for (int i = 0; i < m_objectTaskItems.Count; i++)
        {
            // Slots beyond the card's goal count are hidden, and only the shown ones get their
            // text set.
            m_objectTaskItems[i].SetActive(i < m_taskItem.m_taskInfoList.Count);
            if (i < m_taskItem.m_taskInfoList.Count) m_objectTaskItems[i].transform.Find("Info").GetComponent<Text>().text = m_taskItem.m_taskInfoList[i];
        }
    }

    //刷新奖励
    private void refreshReward() 
    {
        for (int i = 0; i < m_objectReward.Count; i++)
        {
            m_objectReward[i].SetActive(i < m_taskItem.m_rewardItemIDList.Count);
            // The reward id and number lists are read by the same index, so they need the same
            // length.
            if (i < m_taskItem.m_rewardItemIDList.Count) m_objectReward[i].GetComponent<RewardItemUI>().init(m_taskItem.m_rewardItemIDList[i], m_taskItem.m_rewardNumberList[i]);
        }
    }

    public void onClickGotReward()
    {
        // The close is deferred by the coroutine, so the payout and the card change below still
        // run in this call.
        onClickClose();
        for (int i = 0; i < m_taskItem.m_rewardItemIDList.Count; i++)
        {
            // Only diamond and coin reward ids are added here. Any other reward id is displayed
            // but not granted by this method.
            switch (m_taskItem.m_rewardItemIDList[i])
            {
                case (int)ItemIDCustom.Diamond:
                    DataManager.addCount((int)ItemIDCustom.Diamond, m_taskItem.m_rewardNumberList[i]);
                    break;
                case (int)ItemIDCustom.Coin:
                    DataManager.addCount((int)ItemIDCustom.Coin, m_taskItem.m_rewardNumberList[i]);
                    break;
            }
        }
        // The card is advanced before the reset so that the new current card's goals are zeroed.
        TaskCardsManager.intance.AddTaskID();
        TaskCardsManager.intance.resetCompleteTaskCardProgressList();
    }

    public void onClickClose()
    {
        StartCoroutine(close());
    }

    private IEnumerator close()
    {
        // Waits one frame before deactivating, since the coroutine stops once the object is
        // inactive.
        yield return null;
        gameObject.SetActive(false);
    }

}
