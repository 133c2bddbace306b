/*
 * Loads card entries from the "cardCfg" configuration into a shared static list and draws cards
 * from it. A single draw picks by cumulative rate, and a multiple draw picks distinct cards
 * uniformly. Initilize loads only when the list is empty, and LoadCfg parses each entry's Item
 * after loading.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Data;

public class CardManager
{
    const string CFG_NAME = "cardCfg";

    static List<CardItem> items = new List<CardItem>();

    
    public static void Initilize()
    {
        if (items == null || items.Count == 0)
        {
            LoadCfg();
        }
    }

    static void LoadCfg()
    {
        items = CfgManager.Load<List<CardItem>>(CFG_NAME);
        foreach (CardItem item in items) item.Parse();
    }

    public static CardItem GetRandomCard()
    {
        int itemsCount = items.Count;
        CardItem item;
        // Example: with rates 30, 50 and 20 and a roll of 65, the running sums are 30 and then 80,
        // so the second card is returned. Null is returned when all rates together stay below the
        // roll.
        float randomValue = UnityEngine.Random.Range(0, 100f);//0~100;
        float tempRateValues = 0;
        for (int i = 0; i < itemsCount; i++)
        {
            item = items[i];
            tempRateValues += item.rate;
            if (tempRateValues >= randomValue)
                return item;
        }
        return null;
    }

    public static List<CardItem> GetRandomCard(int nums,List<int> exceptIds)
    {
        List<CardItem> rList = new List<CardItem>();
        List<CardItem> allItems = new List<CardItem>();
        allItems.AddRange(items);
       
        // Excluded or already chosen entries are removed from the copy, so the loop stops once
        // nums cards are chosen or no candidates remain. The result may hold fewer than nums
        // cards.
        while (rList.Count < nums && allItems.Count > 0)
        {
            CardItem item = allItems[UnityEngine.Random.Range(0, allItems.Count)];
            if (exceptIds.Contains(item.id) || rList.Contains(item))
            {
                allItems.Remove(item);
            }
            else
            {
                rList.Add(item);
            }

        }
        return rList;
    }

    static void OnCfgUpgradeResult(string cfgName)
    {
        if (cfgName == CFG_NAME)
        {
            LoadCfg();
        }
    }

    public static void CreateDefaultCfg()
    {
    
    }
}
