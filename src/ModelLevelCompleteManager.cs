/*
 * Keeps each level's progress (open flag, stars and best score) as records saved to player prefs
 * as one '#'-joined string, each record written as 'id,open,stars,best'. Init must be called
 * before the other methods, because Read builds the list. Level n sits at index n - 1, and the
 * other methods index the list by that rule. UpdateMessage changes the current level's record and
 * then saves the whole list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Callator;
using GameResource;
public class ModelLevelCompleteMessage : IComparable
{
    private int _levelID;
    private bool _canChallenge;
    private int _starNum;
    private int _bestScore;
    public ModelLevelCompleteMessage(int id, bool canChallenge)
    {
        _levelID = id;
        _canChallenge = canChallenge;
    }
    public int CompareTo(object obj)
    {
        ModelLevelCompleteMessage temp = obj as ModelLevelCompleteMessage;
        // Comparing with null or with any other type throws ArgumentException.
        if (temp == null)
            throw new ArgumentException("obj");
        return _levelID.CompareTo(temp.LevelID);
    }
    public string ToString()
    {
        // Writes the comma format that the string constructor parses, with the open flag as 1 or
        // 0; level 3, open, with 2 stars and best 45 gives '3,1,2,45'.
        return _levelID+","+(_canChallenge?1:0)+","+_starNum +","+ _bestScore;

    }
    public string showMessage()
    {
        return "关卡ID：" + _levelID + "\t是否开启：" + _canChallenge + "\t已获得星星数：" + _starNum + "\t最好成绩：" + _bestScore;
    }
    public ModelLevelCompleteMessage(string message)
    {
        // Needs at least four comma fields: fewer throw IndexOutOfRangeException, and a non-number
        // throws FormatException.
        string[] temp = message.Split(',');
        _levelID = int.Parse(temp[0]);
        _canChallenge = temp[1] == "1";
        _starNum = int.Parse(temp[2]);
        _bestScore = int.Parse(temp[3]);
        showMessage();
    }
    public int LevelID
    {
        set { _levelID = value; }
        get { return _levelID; }
    }
    public bool CanChallenge
    {
        set { _canChallenge = value; }
        get { return _canChallenge; }
    }
    public int StarNum
    {
        set { _starNum = value; }
        get { return _starNum; }
    }
    public int BestScore
    {
        set { _bestScore = value; }
        get { return _bestScore; }
    }
}

public class ModelLevelCompleteManager
{
    private const string COMPLETE_MESSAGE = "complete_message";
    private List<ModelLevelCompleteMessage> completeMessages;

    private ModelLevelCompleteManager()
    {
    }

    /// <summary>
    /// 根据完成挑战情况，更新数据
    /// </summary>
    /// <param name="score">挑战成绩（时间，分数，击杀数）</param>
    /// <param name="starNum">获得星星数量</param>
    /// <param name="isTimeLimit">本关是否是限时关卡</param>
    /// <param name="isOpenNext">是否开启下一关</param>
    public void UpdateMessage(int score,int starNum,bool isTimeLimit,bool isOpenNext)
    {
        Debug.LogError("更新存档记录");
        // The record of the level being played (level n is entry n - 1).
        ModelLevelCompleteMessage msg = completeMessages[ModelLevelManager.instance.CurLevelID - 1];
        // The star count only goes up, so a replay that earns fewer stars keeps the old count.
        if (msg.StarNum < starNum)
        {
            msg.StarNum = starNum;
        }

        // Earning any star opens this level.
        if (msg.StarNum > 0 && !msg.CanChallenge)
        {
            msg.CanChallenge = true;
        }
        // The best score is the lowest time on a time limit level, else the highest score.
        if (msg.BestScore == 0 || (isTimeLimit ? score < msg.BestScore : score > msg.BestScore))
        {
            msg.BestScore = score;
        }
        // msg.LevelID is the index of the next level, since level n + 1 sits at index n; on the
        // last level the bound check skips this.
        if (isOpenNext && msg.LevelID < completeMessages.Count)
        {
            completeMessages[msg.LevelID].CanChallenge = true;
        }
        Save();
    }
    /// <summary>
    /// 获得关卡星星数量
    /// </summary>
    /// <param name="level">关卡ID</param>
    /// <returns></returns>
    public int GetStarNum(int level)
    {
        Debug.LogError("----获得关卡的星星数量---");
        // Any level outside 1 to Count gives 0.
        return level >= 1 && level <= completeMessages.Count ? completeMessages[level - 1].StarNum : 0;
    }
    public string getMapIcon(int level)
    {
        Debug.LogError("-----提示李华增加mapIcon---");
        return "";
    }
    public string getMapIconPassed(int level)
    {
        Debug.LogError("----提示李华增加mapIconSpritePassed----");
        return "";
    }
    /// <summary>
    /// 获得尚未挑战的关卡ID
    /// </summary>
    /// <returns></returns>
    public int NextChallengeLevel()
    {
        // Returns the index of the first closed level, which is that level's ID minus one, or
        // Count when every level is open.
        for (int i = 0; i < completeMessages.Count; i++)
        {
            if (!completeMessages[i].CanChallenge)
            {
                return i;
            }
        }
        return completeMessages.Count;
    }
    /// <summary>
    /// 获得获得星星的总数
    /// </summary>
    /// <returns></returns>
    public int GetAllStarNumber()
    {
        int total = 0;
        foreach (ModelLevelCompleteMessage msg in completeMessages)
        {
            total += msg.StarNum;
        }
        return total;
    }
    private static ModelLevelCompleteManager _instance;
    public static ModelLevelCompleteManager instance
    {
        get
        {
            // Made on first access; Init still has to be called to load the records.
            if (_instance == null)
            {
                _instance = new ModelLevelCompleteManager();
            }
            return _instance;
        }
    }
    public void Init()
    {
        Read();
    }
    /// <summary>
    /// The saved records, then a new one for each level of the table not yet saved; level 1 and
    /// the levels the SDK opened (DataManagerLevel.setLevelTo) are open.
    /// </summary>
    private void Read()
    {
        completeMessages = new List<ModelLevelCompleteMessage>();
        foreach (string message in UPlayerUtils.GetString(COMPLETE_MESSAGE, "").Split('#'))
        {
            // Empty segments, such as the one from an empty saved string, are skipped.
            if (message.Length > 0) completeMessages.Add(new ModelLevelCompleteMessage(message));
        }
        // Adds records with the IDs after the saved ones for as long as the level table has an
        // entry at getIDStart() + id - 1; with 3 saved records and a start of 1001, level 4 checks
        // 1004.
        for (int id = completeMessages.Count + 1; DataManagerLevel.getDataByID(DataManagerLevel.getIDStart() + id - 1) != null; id++)
        {
            completeMessages.Add(new ModelLevelCompleteMessage(id, false));
        }
        // Opens every level up to the stored level-to value (default 1), and the |= keeps levels
        // that are already open.
        int levelTo = UPlayerUtils.GetInt(DataManagerLevel.c_keyLevelTo, 1);
        foreach (ModelLevelCompleteMessage msg in completeMessages)
        {
            msg.CanChallenge |= msg.LevelID <= levelTo;
        }
    }
    private void Save()
    {
        List<string> messages = new List<string>();
        foreach (ModelLevelCompleteMessage msg in completeMessages)
        {
            messages.Add(msg.ToString());
        }
        // Each save rewrites the whole list.
        UPlayerUtils.Save(COMPLETE_MESSAGE, string.Join("#", messages));
    }
}
