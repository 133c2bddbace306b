/*
 * Tracks the player's stamina as a singleton. The count is stored as an item and regenerates one
 * point every 300 seconds up to a limit of 100, with a countdown to the next point. The first
 * access to instance reads the saved state and brings it up to date. Every public read or change
 * first calls changeThePhysicalMessage to credit elapsed time, and spending or adding saves at
 * once. A VIP item count above zero, or a bought permanent flag, makes stamina unlimited:
 * regeneration is skipped and spending always succeeds.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Tool;

public class PhysicalSystem
{
	const int Recover_Interval = 300;
	const int Physical_Limit = 100;
	const string Save_Remain = "Physical_RemainTime";
	const string Save_LastChange = "Physical_LastChangeTime";
	const string Permanent_Physical = "Physucal_isPermanent";

	//max = 100

	private Item physicalPoint;
	/// <summary>
	/// Seconds left until the next point. It is reset to the full interval whenever the count is at
	/// or above the limit.
	/// </summary>
	private int remainTime;
	/// <summary>
	/// Time of the last catch-up; elapsed time is measured from here.
	/// </summary>
	private DateTime Last_Change_Time;
	/// <summary>
	/// Permanent stamina always succeeds; otherwise this succeeds only when the current count
	/// covers the cost, which is then subtracted.
	/// </summary>
	public bool costPhysicalPoint(int value){
        if (isPermanent()) {
			return true;
		}
		changeThePhysicalMessage();
		if (physicalPoint.Count >= value) {
			physicalPoint.Count -= value;
			Save();
			return true;
		}
        return false;
    }

	public void returnPhysicalForFailed(int value)
	{
        // Checks only the bought flag, not the VIP count, so a VIP without the flag still gets the
        // points back.
        if (!isPermanentPhysical)
        {
            addPhysicalNumber(value);
        }
	}

	public bool buyPhysicalByPoint(int value)
	{
		// With unlimited stamina the purchase is refused and false is returned, so no points are
		// added.
		if (isPermanent()) {
			return false;
		}
		addPhysicalNumber(value);
		return true;
	}

	public int getPhysicalPoint()
	{
		changeThePhysicalMessage();
		return physicalPoint.Count;
	}

	public int getPhysicalRecoverRemainTime()
	{
		changeThePhysicalMessage();
		return remainTime;
	}

	public int getPhysicalLimit(){
		return Physical_Limit + getPhysicalLimitUpdate();
	}

	private static Item _itemVIP;
    /// <summary>
    /// Builds a new Item from the stored VIP count on each get, so isPermanent always sees the
    /// latest count.
    /// </summary>
    private static Item m_itemVIP
    {
        get
        {
            return _itemVIP = new Item((int)ItemIDCustom.VIP, DataManager.getCount((int)ItemIDCustom.VIP));
        }
    }
	public bool isPermanent()
    {
		if(m_itemVIP.Count > 0){
			return true;
		}
        return isPermanentPhysical;
	}

	public bool buyPermanent()
	{
		if (isPermanent()) return false;
		isPermanentPhysical = true;
		physicalFull();
		Save();
		return true;
	}

	private bool isPermanentPhysical = false;

	private void addPhysicalNumber(int value)
	{
		changeThePhysicalMessage();
		// No cap is applied here, so adding can push the count above the limit; regeneration then
		// stays idle until the count drops below it.
		physicalPoint.Count += value;
		Save();
	}
    private static Item _itemPhysicalPoint;
    private static Item itemPhysicalPoint
    {
        get
        {
            return _itemPhysicalPoint = new Item((int)ItemIDCustom.Physical, DataManager.getCount((int)ItemIDCustom.Physical));
        }
    }
	private void changeThePhysicalMessage()
	{
		if(isPermanent()){
			return;
		}
		DateTime now = ModelLevelUtil.GetNowTime();

		// A negative delta, as when the clock moved back, credits nothing but still moves the
		// reference time to now.
		int deltaT = (int)(now - Last_Change_Time).TotalSeconds;
		if(physicalPoint.Count >= getPhysicalLimit()){
			remainTime = Recover_Interval;
		} 
		if(deltaT >= 0){
			if (deltaT < remainTime){
				remainTime -= deltaT;
			} else {
				deltaT -= remainTime;
				// One point for the tick reached and one for each whole interval after it, up to
				// the limit.
				if (physicalPoint.Count < getPhysicalLimit()) {
					physicalPoint.Count = Math.Min(getPhysicalLimit(), physicalPoint.Count + 1 + deltaT / Recover_Interval);
				}
				// Example: with remainTime 120, 700 seconds elapsed and a count of 10, 580 seconds
				// remain after the first tick. That gives 1 + 580/300 = 2 points, for a count of
				// 12, and the countdown becomes 300 - 280 = 20.
				remainTime = Recover_Interval - (deltaT % Recover_Interval);
                    if (physicalPoint.Count >= getPhysicalLimit())
                    {
				    remainTime = Recover_Interval;
				}
			}
		}
		
		Last_Change_Time = now;
	}

	private void physicalFull(){
		remainTime = Recover_Interval;
		Last_Change_Time = ModelLevelUtil.GetNowTime();
	}

	/// <summary>
	/// Private, so instance is the only way in, which ensures Read runs before any use.
	/// </summary>
	private PhysicalSystem()
	{
	}

	private static PhysicalSystem _instance;
	public static PhysicalSystem instance {
		get{ 
			if (_instance == null) {
				_instance = new PhysicalSystem ();
				_instance.Read ();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// The count is the stamina item's count; the countdown and the time it was taken at are
	/// saved beside it, the time as ticks.
	/// </summary>
	public void Save()
	{
		DataManager.setCount(physicalPoint.id, physicalPoint.Count);
		UPlayerUtils.Save(Save_Remain, remainTime);
		UPlayerUtils.Save(Save_LastChange, Last_Change_Time.Ticks.ToString());
		UPlayerUtils.Save(Permanent_Physical, isPermanentPhysical ? 1 : 0);
    }
    
    
    /// <summary>
    /// A player with nothing saved starts full.
    /// </summary>
    private void Read()
	{
		physicalPoint = itemPhysicalPoint;
		isPermanentPhysical = UPlayerUtils.GetInt(Permanent_Physical, 0) == 1;
		string lastChange = UPlayerUtils.GetString(Save_LastChange, "");
		if (lastChange.Length == 0) {
			physicalPoint.Count = getPhysicalLimit();
			physicalFull();
			Save();
		} else {
			remainTime = UPlayerUtils.GetInt(Save_Remain, Recover_Interval);
			// Parses the ticks string written by Save; the catch-up call below then credits the
			// time that passed since the last save.
			Last_Change_Time = new DateTime(long.Parse(lastChange));
		}
        changeThePhysicalMessage();
    }

	private int getPhysicalLimitUpdate(){

		// Returns zero, so the limit stays at 100.
		return 0;
	}

}
