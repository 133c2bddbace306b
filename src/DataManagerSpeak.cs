/*
 * Serves dialogue config rows cached on first use, and turns one row's packed strings into one
 * SpeakContentAttribute per line. It also tracks tutorial progress read from UPlayerUtils. Two
 * static fields keep what has already been found, so later property reads skip checks already
 * done.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// 对白的管理类
/// </summary>
public static class DataManagerSpeak
{
    private static List<UDataSpeakConfig> list = null;
    private static bool isGuideOver = false;
    private static int lastStep = 1;
    private static void init()
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataSpeakConfig>();
        }
    }

    /// <summary>
    /// 传一个id获得当前数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataSpeakConfig getDataByID(int id)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据条件在后去相应的数据  如果出现重复的数据是不会添加的 效率比较慢 只会获取一个
    /// </summary>
    /// <param name="iter"></param>
    /// <returns></returns>
    public static List<UDataSpeakConfig> getDataByCondition(Func<UDataSpeakConfig, bool> iter)
    {
        init();
        List<UDataSpeakConfig> temps = new List<UDataSpeakConfig>();
        for (int i = 0; i < list.Count; i++)
        {
            if (iter(list[i]))
            {
                temps.Add(list[i]);
            }
        }
        return temps;
    }

    public static SpeakContentAttribute[] GetSpeakContents(this UDataSpeakConfig speak)
    {
        // messeage gives one entry per line, split on ';'. appearWay, sound and headItemID are
        // parallel lists read at the same index, so each needs at least as many entries as
        // messeage or the loop throws.
        string[] tempStrs = speak.messeage.Split(';');
        string[] tempPos = speak.appearWay.Split(',');
        string[] tempSound = speak.sound.Split(',');
        string[] tempHead = speak.headItemID.Split(new char[] { '|' });
        SpeakContentAttribute[] speaks = new SpeakContentAttribute[tempStrs.Length];
        for (int i = 0; i < tempStrs.Length; i++)
        {
            speaks[i] = new SpeakContentAttribute();
            string[] strSeparators = new string[] { "|" };
            string[] result;
            result = tempStrs[i].Split(strSeparators, StringSplitOptions.None);
            // An entry is either plain text or icon|text; with three or more parts, neither
            // iconName nor content is set.
            if (result.Length == 1)
            {
                speaks[i].content = result[0];
            }
            else if (result.Length == 2)
            {
                speaks[i].iconName = result[0];
                speaks[i].content = result[1];
            }
            speaks[i].roleName = tempHead[i];
            speaks[i].posId = int.Parse(tempPos[i]);
            speaks[i].soundName = tempSound[i];
        }
        return speaks;
    }

    public static bool IsGuideOver
    {
        get
        {
            if (!isGuideOver)
            {
                // Only a true result is kept, so while it is false every read goes back to
                // UPlayerUtils.
                isGuideOver = (UPlayerUtils.GetInt("speak_system_level13004", 0) == 1);
            }
            return isGuideOver;
        }
    }


    public static int CurGuideStep
    {
        get
        {
            if (IsGuideOver)
            {
                return 0;
            }
            // Resumes from lastStep and stops at the first step key, for i up to 4, whose saved
            // value is 0. For example, with steps 1 and 2 saved as non-zero and step 3 unsaved, it
            // returns 3, and later reads start at 3. If no key is 0, the previous lastStep comes
            // back unchanged.
            for (int i = lastStep; i < 5; i++)
            {
                if (UPlayerUtils.GetInt("speak_system_level1300" + i, 0) == 0)
                {
                    lastStep = i;
                    break;
                }
            }
            return lastStep;
        }

    }
}
/// <summary>
/// Plain holder for one dialogue line, filled by GetSpeakContents.
/// </summary>
public class SpeakContentAttribute
{
    public string iconName;
    public string roleName;
    public string content;
    public int posId;
    public string soundName;

}
