/*
 * A summary of one level built from its full message and a star count. It holds the id, icon,
 * star-dependent target text, stamina cost and gift rewards, and keeps the full message.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UTools;

public class ModelLevelSimpleMessage
{

	public int id;
	public string iconSpriteName;
	public int starNumber;
	public string target;
	public int physicalConsumption;
	public List<Item> Gift_Package_Reward;
	public bool isOpen;

	public ModelLevelMessage Full_Message;
	
	public ModelLevelSimpleMessage (ModelLevelMessage message, int starNum)
	{
		id = message.levelID;
		iconSpriteName = message.iconSpriteName;
		starNumber = starNum;
		target = message.getTargetDescription(starNum);
		physicalConsumption = message.physicalConsumption;
        Gift_Package_Reward = message.getGiftPackageReward();

        Full_Message = message;

        // A level counts as open when its id is no greater than the next challenge level, so every
        // level with a lower id is open too.
        isOpen = ModelLevelCompleteManager.instance.NextChallengeLevel() >= id;
	}

}
