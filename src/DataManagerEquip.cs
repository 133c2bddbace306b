/*
 * Lazily builds, for each role, the list of equipment named in that role's slash-separated
 * equipment string, in that order. Navigation queries then locate an equip's role and slot and
 * answer from the same list: owning role, slot index, another slot of the same role, first slot of
 * the next or previous role, the slot to show for buying, and the highest owned slot. These
 * queries match the argument with ==, while getDataByID matches by id. The stat methods are plain
 * per-level arithmetic.
 */
using UnityEngine;
using UTools;
using System.Collections.Generic;

public static class DataManagerEquip
{
    private class DataEquip
    {
        /// <summary>
        /// The role's equips in the order their ids appear in its equipment string; the position
        /// here is the slot index.
        /// </summary>
        public List<UDataEquip> equip;
        public UDataRole role;

        public DataEquip(UDataRole role)
        {
            this.role = role;
            equip = new List<UDataEquip>();
        }
    }

    /// <summary>
    /// One entry per role in load order; this stays null until init runs.
    /// </summary>
    static List<DataEquip> list = null;
    public static int getIDStart()
    {
        init();
        // Returns the first equip of the first role, and needs both lists to be non-empty.
        return list[0].equip[0].id;
    }
    public static int getCount()
    {
        init();
        return list.Count;
    }

    static void init()
    {
        if (list == null)
        {
            list = new List<DataEquip>();

            List<UDataEquip> lequip = UDataManager.Find<UDataEquip>("", "");
            List<UDataRole> lrole = UDataManager.Find<UDataRole>("", "");

            for (int j = 0; j < lrole.Count; j++)
            {
                DataEquip de = new DataEquip(lrole[j]);
                // For example, an equipment string of "101/102/103" gives three ids. Each id takes
                // the first equip whose id matches, and an id with no match is skipped, so slot
                // indexes count only the equips that were found.
                var temp = lrole[j].equipment.Split('/');
                for (int index = 0; index < temp.Length; index++)
                {
                    for (int i = 0; i < lequip.Count; i++)
                    {
                        // This is a string comparison against id.ToString(), so "0101" would not
                        // match id 101.
                        if (temp[index] == lequip[i].id.ToString())
                        {
                            de.equip.Add(lequip[i]);
                            break;
                        }
                    }
                }
                // A role is added even when none of its ids matched. getEquipNext, getEquipPre and
                // getIDStart read equip[0], so they need the role they land on to have a non-empty
                // list.
                list.Add(de);
            }
        }
    }

    public static UDataRole getRole(this UDataEquip equip)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    return list[roleIndex].role;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the equip's position within its owning role's list, or -1 when it belongs to no
    /// role.
    /// </summary>
    public static int getEquipIndex(this UDataEquip equip)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    return equipIndex;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取同一个玩家的指定序号的装备对象
    /// </summary>
    /// <returns></returns>
    public static UDataEquip getEquipByIndex(this UDataEquip equip, int index)
    {
        init();
        // Negative indexes return null; indexes past the role's last slot return null too, so with
        // 3 equips, index 3 gives null.
        if (index < 0) return null;
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    if (index >= list[roleIndex].equip.Count)
                    {
                        return null;
                    }
                    return list[roleIndex].equip[index];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取下一个玩家的装备(下一个玩家的序号为0)
    /// </summary>
    /// <returns></returns>
    public static UDataEquip getEquipNext(this UDataEquip equip)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    if (roleIndex + 1 >= list.Count)
                    {
                        return null;
                    }
                    // Returns slot 0 of the next role, or null when the equip belongs to the last
                    // role.
                    return list[roleIndex + 1].equip[0];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取上一个玩家的装备(上一个玩家的序号为0)
    /// </summary>
    /// <returns></returns>
    public static UDataEquip getEquipPre(this UDataEquip equip)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    if (roleIndex - 1 < 0)
                    {
                        return null;
                    }
                    // Returns slot 0 of the previous role, or null when the equip belongs to the
                    // first role.
                    return list[roleIndex - 1].equip[0];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取购买时应该显示的装备
    /// </summary>
    /// <returns></returns>
    public static UDataEquip getEquipForBuy(this UDataEquip equip)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    // The loop stops before the last slot. It returns the first unowned slot among
                    // the rest, and if all of those are owned, the last slot is returned whether
                    // or not it is owned. For example, with slots 0 and 1 owned out of 3, slot 2
                    // is returned.
                    for (int index = 0; index < list[roleIndex].equip.Count - 1; index++)
                    {
                        if (!list[roleIndex].equip[index].isGet())
                        {
                            return list[roleIndex].equip[index];
                        }
                    }
                    return list[roleIndex].equip[list[roleIndex].equip.Count - 1];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取当前激活的 比如0级没有买,1级买了,那么是返回1级的
    /// </summary>
    /// <returns></returns>
    public static UDataEquip getEquipCurrent(this UDataEquip equip)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (list[roleIndex].equip[equipIndex] == equip)
                {
                    // The scan runs from the last slot down to 1, and slot 0 is the fallback even
                    // when it is not owned.
                    for (int index = list[roleIndex].equip.Count - 1; index >= 1; index--)
                    {
                        if (list[roleIndex].equip[index].isGet())
                        {
                            return list[roleIndex].equip[index];
                        }
                    }
                    return list[roleIndex].equip[0];
                }
            }
        }
        return null;
    }

    public static UDataEquip getDataByID(int id)
    {
        init();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                // Matches by id rather than by reference, so it finds only equips that were placed
                // under some role.
                if (list[roleIndex].equip[equipIndex].id == id)
                {
                    return list[roleIndex].equip[equipIndex];
                }
            }
        }
        return null;
    }

    public static List<UDataEquip> getDataByCondition(System.Func<UDataEquip, bool> iter)
    {
        init();
        List<UDataEquip> copyList = new List<UDataEquip>();
        for (int roleIndex = 0; roleIndex < list.Count; roleIndex++)
        {
            for (int equipIndex = 0; equipIndex < list[roleIndex].equip.Count; equipIndex++)
            {
                if (iter(list[roleIndex].equip[equipIndex]))
                {
                    copyList.Add(list[roleIndex].equip[equipIndex]);
                }
            }
        }
        return copyList;
    }

    public static int getHPByLevel(this UDataEquip equip, int level)
    {
        init();
        // Stats grow linearly from level 1. For example, hp 100 and hpInc 10 at level 4 give 100 +
        // 3*10 = 130, and attack and defense follow the same pattern.
        return equip.hp + (level - 1) * equip.hpInc;
    }

    public static float getAttackByLevel(this UDataEquip equip, int level)
    {
        init();
        return equip.attack + (level - 1) * equip.attackInc;
    }

    public static float getDefenseByLevel(this UDataEquip equip, int level)
    {
        init();
        return equip.defence + (level - 1) * equip.defenceInc;
    }
}
