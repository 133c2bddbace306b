/*
 * Implements UDataSupport over the game's DataManager classes. Creating one installs it as
 * UDataSupport.Instance. Item counts, levels and level unlocks are forwarded to DataManager calls.
 * GetPakcageData gathers owned records from seven managers into one comma-separated string, and
 * currency confirmation is handed to the public callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataSuport : UDataSupport
{
    private List<UDataBase> _list;
    public callback_confirm callback;
    public DataSuport()
    {
        // The assignment replaces any earlier instance, so UDataSupport.Instance holds the most
        // recently constructed DataSuport.
        UDataSupport.Instance = this;
    }
    #region Implement

    public override void AddItemCount(int itemId, int addCount)
    {
        DataManager.addCount(itemId, addCount);
    }
    public override int CurrentGameLevel
    {
        get { return 1; }
    }
    public override int GetItemCount(int itemId)
    {
        return DataManager.getCount(itemId);
    }
    public override int GetItemLevel(int itemId)
    {
        return DataManager.getLevel(itemId);
    }
    public override string GetItemName(int itemId)
    {
        return UDataManager.GetValueById(itemId).name;
    }
    private List<UDataBase> list
    {
        get
        {
            if (_list == null)
            {
                _list = new List<UDataBase>();
                // The owned list is built anew for each GetPakcageData, so items gained since are
                // added; the fixed order of these calls sets the order of its output.
                addData(DataManagerItem.getDataByCondition(data => DataManager.isGet(data)));
                addData(DataManagerRole.getDatasByCondition(data => DataManager.isGet(data)));
                addData(DataManagerEquip.getDataByCondition(data => DataManager.isGet(data)));
                addData(DataManagerWing.getDataByCondition(data => DataManager.isGet(data)));
                addData(DataManagerMount.getDataByCondition(data => DataManager.isGet(data)));
                addData(DataManagerPet.getDataByCondition(data => DataManager.isGet(data)));
                addData(DataManagerSkill.getDataByCondition(data => DataManager.isGet(data)));
            }
            return _list;
        }
    }
    /// <summary>
    /// Appends in the source list's order and writes straight into _list, so _list must already
    /// exist; the list getter creates it before its first call.
    /// </summary>
    private void addData<T>(List<T> data) where T :UDataBase
    {
        for (int i = 0; i < data.Count; i++)
        {
            _list.Add(data[i]);
        }
    }
    public override string GetPakcageData()
    {
        string str = "";
        bool hasEntry = false;
        _list = null;
        for (int i = 0; i < list.Count; i++)
        {
            // Entries whose count is not above zero are skipped.
            if (DataManager.getCount(list[i]) > 0)
            {
                // hasEntry puts a comma before every entry except the first written.
                if (hasEntry)
                {
                    str += ",";
                }
                else {
                    hasEntry = true;
                }
                // Example: id 1001 with count 3 and level 2 adds "1001_3_2", and two entries give
                // "1001_3_2,1002_1_0". This is the form DataBase(string) splits on '_'.
                str += list[i].id + "_" + DataManager.getCount(list[i]) + "_" + DataManager.getLevel(list[i]);
            }
        }
        return str;
    }
    public override bool IsGaming
    {
        // Camera.main looks up an enabled camera tagged MainCamera, so this reports false in a
        // scene without one.
        get { return Camera.main != null; }
    }
    public override void OpenLevel(int levelTo)
    {
        DataManagerLevel.setLevelTo(levelTo);
    }
    public override int PassedGameLevel
    {
        get { return 1; }
    }
    public override void ShowCurrencyConfirmDialog(int itemId, int count, int chargeId, float moeny, string message, Action<bool> callback)
    {
        // With no callback assigned, the request is dropped and the caller's Action<bool> is never
        // invoked.
        if (this.callback != null)
        {
            this.callback(itemId, count, chargeId, moeny, message, callback);
        }
    }
    public override void UpgradeItemLevel(int itemId, int levelUp)
    {
        // Levels only rise or stay the same. At level 5, a levelUp of 3 returns early, while 5 or
        // 7 calls setLevel.
        if (DataManager.getLevel(itemId) > levelUp)
            return;
        DataManager.setLevel(itemId, levelUp);
    }
    public override bool UseItemCount(int itemId, int useCount)
    {
        return DataManager.useCount(itemId, useCount);
    }

    #endregion
    /// <summary>
    /// Matches ShowCurrencyConfirmDialog's parameters, so the whole request, including the caller's
    /// Action&lt;bool&gt;, passes through unchanged.
    /// </summary>
    public delegate void callback_confirm(int itemId, int count, int chargeId, float moeny, string message, Action<bool> callback);
}
