/*
 * Holds one owned entry as an id, count and level, built from numbers or from an "id_count_level"
 * string, and fetches its UDataBase record from DataManager on the first read of data.
 */
using UnityEngine;

public class DataBase {
    private bool isInit = true;
    /// <summary>
    /// 道具的ID
    /// </summary>
    public int id = -1;
    /// <summary>
    /// 拥有等级
    /// </summary>
    public int level = 0;
    /// <summary>
    /// 拥有数量
    /// </summary>
    public int count = 0;

    private UDataBase _data;
    /// <summary>
    /// 数据
    /// </summary>
    public UDataBase data
    {
        get
        {
            // isInit starts true and init sets it true again, so the record is looked up once per
            // init; writing the public id field directly leaves the cached record as it was.
            if (isInit)
            {
                isInit = false;
                _data = DataManager.getDataByID(id);
            }
            return _data;
        }
    }
    public DataBase(int id, int count, int level)
    {
        init(id, count, level);
    }
    public DataBase(string st)
    {
        string[] strs = st.Split('_');
        int tmpId = -1;
        int tmpLevel = 0;
        int tmpCount = 0;
        if (strs.Length >= 1)
        {
            // Example: "12_5_3" gives id 12, count 5, level 3, and "7" gives count 0 and level 0.
            // A failed TryParse leaves 0, so the id is set back to -1 explicitly.
            if (!int.TryParse(strs[0],out tmpId)) tmpId = -1;
        }
        if (strs.Length >= 2)
        {
            int.TryParse(strs[1], out tmpCount);
        }
        if (strs.Length >= 3)
        {
            int.TryParse(strs[2], out tmpLevel);
        }
        init(tmpId,tmpCount,tmpLevel);
    }
    public void init(int id, int count, int level)
    {
        this.id = id;
        this.count = count;
        this.level = level;
        isInit = true;
    }
}
