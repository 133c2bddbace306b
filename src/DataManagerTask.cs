/*
 * Runs a daily task rotation. The task table is cached on first use, while the assigned task id,
 * the finished count and the last refresh day live in player storage through UPlayerUtils, and
 * per-task progress lives in DataManager. InitTask ties these together. On a new day it resets
 * progress and assigns a random task; once all tasks are done it clears the assignment; otherwise
 * it assigns a task only when none is set. Goals and rewards depend on a level that rises with the
 * finished count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 任务的管理类
/// </summary>
public static class DataManagerTask
{
    private static List<UDataTaskConfig> list = null;
    /// <summary>
    /// Number of finished tasks at which IsFinishAllTask turns true.
    /// </summary>
    public static int TaskNum = 3;
    private const string TaskTime = "TASKTIME";
    public const string DataFinishKey = "DATAFINISHKEY";
    public const string finishedTaskCount = "FINISHEDTASKCOUNT";
    public const string LastTaskID = "LASTTASKID";

    /// <summary>
    /// 获得数量
    /// </summary>
    /// <returns></returns>
    public static int getCount()
    {
        Init();
        return list.Count;
    }

    private static void Init()
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataTaskConfig>();
        }
    }
    public static void InitTask()
    {
        // CanRefreshTask itself saves today's date and clears status when the day has changed, so
        // a second call on the same day returns false.
        if (CanRefreshTask())
        {
            ClearTempStatus();
            AssianTask();
        }
        else if (IsFinishAllTask())
        {
            // -1 is the no-task marker that GetCurTaskID, GetCurTask and AddTarget test for.
            UPlayerUtils.Save(LastTaskID, -1);
        }
        else if(UPlayerUtils.GetInt(LastTaskID,-1) == -1)
        {
            AssianTask();
        }

    }

    private static void AssianTask()
    {
        if (!DataManagerSpeak.IsGuideOver)
        {
            return;
        }
        // Unity's integer Range excludes its upper bound, so the id lies in MIN_ID through MIN_ID
        // + count - 1. Before the guide is over, the stored id stays as it was.
        int newTaskID = UnityEngine.Random.Range(UDataTaskConfig.MIN_ID, UDataTaskConfig.MIN_ID + getCount());
        UPlayerUtils.Save(LastTaskID, newTaskID);
    }
    public static int GetCurTaskID()
    {
        return UPlayerUtils.GetInt(LastTaskID, -1);
    }
    public static UDataTaskConfig GetDataById(int id)
    {
        Init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }
        return null;
    }


    public static string GetTarget(this UDataTaskConfig data)
    {
        Init();
        int level = GetCurTaskLevel();
        UDataItem item = DataManagerItem.getDataByID(data.itemID);
        // The goal count comes from the current task level, and a name matching none of the three
        // literals gives an empty string.
        if (data.name.Equals("收集"))
        {
            return "Collect<color=#cb3a3a> " + GetGoalCount(data, level) + " </color><color=#cb3a3a>" + data.itemName + "</color>";
        }
        else if (data.name.Equals("积分"))
        {
            return "达到<color=#cb3a3a>" + GetGoalCount(data, level) + item.name + "</color>";
        }
        else if (data.name.Equals("动作"))
        {
            return "跃过<color=#cb3a3a>" + GetGoalCount(data, level) + "</color>个<color=#cb3a3a>" + item.name + "</color>";
        }
        return "";
    }


    public static bool isFinish(this UDataTaskConfig task)
    {
        if (task == null)
        {
            return false;
        }
        // Compares DataManager's count for the task with the goal at the current level, so
        // finishing tasks raises the level and the goal for the next task.
        if (DataManager.getCount(task) >= GetGoalCount(task, GetCurTaskLevel()))
        {
            return true;
        }

        return false;
    }
    public static bool isFinishCurTask()
    {
        UDataTaskConfig data = GetCurTask();
        if (data == null)
        {
            return false;
        }
        return data.isFinish();
    }
    public static bool IsFinishAllTask()
    {
        return GetFinishedTaskCount() >= TaskNum;
    }
    public static int GetTargetID()
    {
        UDataTaskConfig task = GetCurTask();

        if (task != null && !isFinishCurTask())
        {
            return GetCurTask().itemID;
        }
        else
        {
            return -1;
        }


    }
    public static void AddTarget()
    {
        int id = GetCurTaskID();
        if (id == -1)
        {
            return;
        }
        // Progress is keyed by task id, the same key that ClearTempStatus sets to 0.
        DataManager.addCount(id, 1);

    }

    public static int GetRewards(this UDataTaskConfig data, int curLevel)
    {
        // reward and quantity hold one comma-separated value per level, 1-based, so "5,10,15" at
        // curLevel 2 gives 10.
        return int.Parse(data.reward.Split(',')[curLevel - 1]);
    }
    public static int GetGoalCount(this UDataTaskConfig data, int curLevel)
    {
        return int.Parse(data.quantity.Split(',')[curLevel - 1]);
    }
    public static int GetGoalCount(int id, int curLevel)
    {
        return GetGoalCount(GetDataById(id), curLevel);
    }
    public static int GetGoalCount(this UDataTaskConfig data)
    {
        return int.Parse(data.quantity.Split(',')[GetCurTaskLevel() - 1]);
    }
    public static void ClearTempStatus()
    {
        Init();
        for (int i = 0; i < list.Count; i++)
        {
            DataManager.setCount(list[i].id, 0);
        }
        UPlayerUtils.Save(finishedTaskCount, 0);
        UPlayerUtils.DeleteKey(LastTaskID);
    }
    public static bool CanRefreshTask()
    {
        int nowDay = DateTime.Now.DayOfYear;
        int nowYear = DateTime.Now.Year;
        // Refreshes when either the day of year or the year differs from what was stored, so the
        // same day a year later still counts as new.
        if (nowDay != UPlayerUtils.GetInt(TaskTime, 0) || nowYear != UPlayerUtils.GetInt("TaskYear", 0))
        {
            UPlayerUtils.Save(TaskTime, nowDay);
            UPlayerUtils.Save("TaskYear", nowYear);
            ClearTempStatus();
            return true;
        }
        else
        {
            return false;
        }
    }
    public static void AddFinishedTaskCount()
    {
        int newTaskCount = UPlayerUtils.GetInt(finishedTaskCount, 0) + 1;
        UPlayerUtils.Save(finishedTaskCount, newTaskCount);
    }

    public static int GetFinishedTaskCount()
    {
        return UPlayerUtils.GetInt(finishedTaskCount, 0);
    }
    public static UDataTaskConfig GetCurTask()
    {
        int taskID = GetCurTaskID();
        if (taskID != -1)
        {
            return GetDataById(taskID);
        }
        return null;
    }
    public static int GetCurTaskLevel()
    {
        Init();
        // The level cap is the number of quantity entries in the first loaded row, and it applies
        // to every task. With three entries, 0 finished gives level 1, 1 finished gives 2, and 5
        // finished gives 3.
        int levelCount = list[0].quantity.Split(',').Length;
        return (GetFinishedTaskCount() + 1) > levelCount ? levelCount : (GetFinishedTaskCount() + 1);
    }
}
