/*
 * Wraps a level config and a result number into a failure message, with the unit fixed to seconds
 * and the time fixed at 1000.
 */
using UnityEngine;

public class ChallengeFailedResultMessage {

    public int targetPoint;
    public string spriteName;
    public string Unit;
    public int gameType;
    public int time;
    public ChallengeFailedResultMessage (UDataLevelConfig message, int resultNum) {
        targetPoint = resultNum;
        spriteName = message.name;
        Unit = "秒";
        gameType = message.levelType;
        time = 1000;
    }
}
