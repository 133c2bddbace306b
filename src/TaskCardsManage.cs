/*
 * Each TaskCardsItem parses its task and reward strings into parallel lists. The task cards
 * manager loads all cards from the "taskCardAttrs" config, keyed by ID, and keeps the current card
 * ID and per-item progress in player storage. Progress is read and written for the first three
 * goals of the current card. TaskCardsUI then compares that progress with each goal's target, pays
 * the reward, moves to the next card and zeroes the progress.
 */
using UnityEngine;
using System.Collections.Generic;
using UTools;

public class TaskCardsItem
{
    public int ID = 1;
    public string taskStrs = "";
    public string rewardStrs = "";

    //存储任务信息
    public List<string> m_taskInfoList;
    public List<int> m_taskItemIDList;
    public List<int> m_taskNumberList;

    //存储奖励信息
    public List<int> m_rewardItemIDList;
    public List<int> m_rewardNumberList;

    /// <summary>
    /// The lists are rebuilt on each call, so running init again does not duplicate entries.
    /// </summary>
    public void init()
    {
        m_taskInfoList = new List<string>();
        m_taskItemIDList = new List<int>();
        m_taskNumberList = new List<int>();

        if (!string.IsNullOrEmpty(taskStrs))
        {
            var task = taskStrs.Split('#');
            foreach (string item in task)
            {
                // Task entries are info_itemId_count; for example "text_2_30" gives info "text",
                // item id 2 and target 30. An entry with fewer than three parts throws
                // IndexOutOfRangeException.
                var oneItem = item.Split('_');
                m_taskInfoList.Add(oneItem[0]);
                int num;
                // Failed parses are skipped, so a goal's index can drift between the info, item
                // and count lists.
                if (int.TryParse(oneItem[1], out num))
                {
                    m_taskItemIDList.Add(num);
                }
                if (int.TryParse(oneItem[2], out num))
                {
                    m_taskNumberList.Add(num);
                }
            }
        }

        m_rewardItemIDList = new List<int>();
        m_rewardNumberList = new List<int>();

        if (!string.IsNullOrEmpty(rewardStrs))
        {
            var rewards = rewardStrs.Split('#');
            foreach (string item in rewards)
            {
                // Reward entries are itemId_count, separated by '#'.
                var oneItem = item.Split('_');
                int num;
                if (int.TryParse(oneItem[0], out num))
                {
                    m_rewardItemIDList.Add(num);
                }
                if (int.TryParse(oneItem[1], out num))
                {
                    m_rewardNumberList.Add(num);
                }
            }
        }
    }
}

public class TaskCardsManager
{
    const string c_task_cards_attrs = "taskCardAttrs";
    Dictionary<int, TaskCardsItem> m_taskCardsManager = new Dictionary<int, TaskCardsItem>();

    private static TaskCardsManager s_instance;
    public static TaskCardsManager intance
    {
        get
        {
            if (s_instance == null) s_instance = new TaskCardsManager();
            return s_instance;
        }
    }

    /// <summary>
    /// Every read and write goes to player storage under "TaskCardsCurTask"; with nothing saved it
    /// is 1.
    /// </summary>
    public int m_curTask
    {
        get
        {
            return UPlayerUtils.GetInt("TaskCardsCurTask", 1);
        }
        set
        {
            UPlayerUtils.Save("TaskCardsCurTask", value);
        }
    }

    public void AddTaskID()
    {
        // Card ids start at 1. With 3 cards it runs 1, 2, 3, then back to 1.
        if (m_curTask + 1 <= m_taskCardsManager.Count)
        {
            m_curTask += 1;
        }
        else
        {
            m_curTask = 1;
        }
    }

    public void Initialize()
    {
        loadTaskCardsManager();
    }

    void loadTaskCardsManager()
    {

        var list = CfgManager.Load<List<TaskCardsItem>>(c_task_cards_attrs);
        // Cards are keyed by ID. AddTaskID wraps using Count, so the IDs are expected to run from
        // 1 without gaps.
        foreach (var item in list)
        {
            item.init();
            m_taskCardsManager[item.ID] = item;
        }
    }

    void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName.Equals(c_task_cards_attrs))
        {
            loadTaskCardsManager();
        }
    }


    public TaskCardsItem getTaskCards(int id)
    {
        // An unknown ID throws KeyNotFoundException.
        return m_taskCardsManager[id];
    }

    //初始化日常任务卡进度
    public void initTaskCardsData(TaskCardsData tcd)
    {
        // TaskCardsData is a class, so the caller's object is reset in place to item -1 and number
        // 0.
        tcd.itemID = -1;
        tcd.itemNumber = 0;
    }

    public TaskCardsData getCurrentTaskCardsWithID(int itemID)
    {
        // result.itemID stays -1 even on a match. Only itemNumber carries the target count of the
        // first goal with that item, or 0 if none matches.
        var result = new TaskCardsData();
        initTaskCardsData(result);
        var taskitem = getTaskCards(m_curTask);
        for (int i = 0; i < taskitem.m_taskItemIDList.Count; i++)
        {
            if (itemID == taskitem.m_taskItemIDList[i])
            {
                result.itemNumber = taskitem.m_taskNumberList[i];
                break;
            }
        }
        return result;
    }

    //保存随机成日常任务卡进度
    public void saveTaskCardsData(TaskCardsData tcd)
    {
        // Progress is keyed by item ID alone; for example, item 7 uses "TaskCardsProgress7". Cards
        // that share an item ID therefore share its progress.
        UPlayerUtils.Save("TaskCardsProgress" + tcd.itemID, tcd.itemNumber);
    }

    //获得随机成日常任务卡进度
    public void getTaskCardsData(TaskCardsData tcd)
    {
        // Progress that was never saved reads as 0.
        tcd.itemNumber = UPlayerUtils.GetInt("TaskCardsProgress" + tcd.itemID, 0);
    }

    public List<TaskCardsData> getCompleteTaskCardsProgressList()
    {
        var result = new List<TaskCardsData>();

        var taskitem = m_taskCardsManager[m_curTask];
        
        // The card must have at least three goals, or indexing throws ArgumentOutOfRangeException.
        // itemNumber is the saved progress on that goal's item.
        for (int i = 0; i < 3; i++)
        {
            var tcd = new TaskCardsData();
            tcd.itemID = taskitem.m_taskItemIDList[i];
            getTaskCardsData(tcd);
            result.Add(tcd);
        }
        
        return result;
    }

    public void saveCopmleteTaskCardsProgressList(List<TaskCardsData> result)
    {
        for (int i = 0; i < result.Count; i++)
        {
            saveTaskCardsData(result[i]);
        }
    }

    public void resetCompleteTaskCardProgressList()
    {
        // A new TaskCardsData has itemNumber 0, so this saves zero progress for the first three
        // goals of whichever card is current now.
        for (int i = 0; i < 3; i++)
        {
            var tcd = new TaskCardsData();
            tcd.itemID = getTaskCards(m_curTask).m_taskItemIDList[i];
            saveTaskCardsData(tcd);
        }
    }

    /// <summary>
    /// Loads the progress list again from storage on each call and reports whether the item is
    /// among the current card's first three goals.
    /// </summary>
    public bool getCompleteTaskCardsWithItemID(int id)
    {
        var result = false;
        var list = getCompleteTaskCardsProgressList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].itemID == id)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the position of the item in the given list, or -1 when it is absent.
    /// </summary>
    public int getCompleteTaskCardsWithItemID(int itemID, List<TaskCardsData> list)
    {
        var result = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].itemID == itemID)
            {
                result = i;
                break;
            }
        }
        return result;
    }

}

public class TaskCardsData
{
    public int itemID;
    public int itemNumber;
}
