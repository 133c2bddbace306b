/*
 * Answers the level screens' calls for this game. OnGameOver sends a result-screen button either
 * on to the next level's run or back to the map. The drop box is switched on with a fixed rate
 * string, and every other member does nothing or returns a fixed default. OnGameOver reads the
 * star count that LevelModelManager.OnLevelOver saves under KaiJiaCurStar before it opens the
 * result screen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's side of the level screens (ModelLevelUIController.ModelLevelImpl): the game-over
/// buttons, and whether and how often a drop box shows on the map. The other calls have nothing
/// to do in this game.
/// </summary>
public class ModelLevelImpl : ModelLevelInterface
{
    /// <summary>
    /// Drop rates "coin_prop_pay_gift_show" in percent.
    /// </summary>
    public const string c_dropBoxRate = "35_5_30_30_50";

    /// <summary>
    /// From the result screens: 0 back to the level map, 4 on to the next level's run (past the last
    /// level, the map), 5 to the scene (index) of the item to unlock, which is the map here. The run
    /// is left first.
    /// </summary>
    public void OnGameOver(int exitTo, int index = 2)
    {
        // Only exit 4 moves the level on. The id is raised before anything else reads it, so the
        // log, the lookup and the map all see the next level; for example, 3 becomes 4.
        if (exitTo == 4)
        {
            // It is raised even when no such level exists, and then the map branch runs with the
            // raised id.
            ModelLevelManager.instance.CurLevelID++;
        }
        // index is only written to the log here; exits 0 and 5 both end in the map branch.
        Debug.Log("game over: " + exitTo + " scene " + index + " level " + ModelLevelManager.instance.CurLevelID);
        // Leaving comes first on every path, so a new run is only entered after the old one has
        // been left.
        GameControl.LeaveRun();
        // The map is searched for after leaving the run; when no GameStart is found and no next
        // run starts, nothing more happens.
        GameStart map = Object.FindObjectOfType<GameStart>();
        // A null message means there is no level with that id, so past the last level the map
        // takes over. The map is told whether the finished run earned a star, reading 0 when
        // nothing was saved.
        if (exitTo == 4 && ModelLevelManager.instance.getModelLevelMessage(ModelLevelManager.instance.CurLevelID) != null)
            GameControl.EnterRun();
        else if (map != null)
            map.OnBackToMap(UPlayerUtils.GetInt("KaiJiaCurStar", 0) > 0);
    }

    /// <summary>
    /// Drop boxes are always on, at the rates given in c_dropBoxRate.
    /// </summary>
    public bool DropBox() { return true; }
    public string GetDropBoxRate() { return c_dropBoxRate; }
    /// <summary>
    /// From here on, every member is empty or returns a fixed default (false, 0, null or an empty
    /// string), whatever is passed in.
    /// </summary>
    public void PurchaseDiamond() { }
    public void PurchaseCoin() { }
    public void EnterModelLevel() { }
    public void EndEndless() { }
    public void GameOver() { }
    public void UpdatePlayer(bool isFirstTime) { }
    public void ContinueGame() { }
    public void ChallengeZeroStar() { }
    public bool shouldShowHelp() { return false; }
    public void GamePanelOnClose() { }
    public void SendGameOverLog(bool result) { }
    public void StopBGMWhenModelLevelGameOver() { }
    public void BackModelLevelListAndShow() { }
    public void PlayGameResultVoice() { }
    public void PlayMusic(PlayMusicID type) { }
    public void OnReachStar(int star) { }
    public void ShowPropUI() { }
    public int GetCoinAdd(bool withAdd) { return 0; }
    public void BackToMenu() { }
    public bool ShowFingerInButton() { return false; }
    public bool ShowUpgradeBtnInLevelDesc(int level) { return false; }
    public void ShowUpgradeAll() { }
    public float getRewardNumic() { return 0; }
    public float getRewardRate() { return 0; }
    public float getLettryFreeNumic() { return 0; }
    /// <summary>
    /// Callbacks handed to these members, such as c here, are never called.
    /// </summary>
    public void startSpeak(int speakId, CallBack_Void_B c) { }
    public bool isSpeak(int speakId) { return false; }
    public void clearAllStar() { }
    public void ShowNotice(string message, string payAnnotate, CallBack_Void_B onPageResult) { }
    /// <summary>
    /// Callers get null rather than an Item for the VIP card reward.
    /// </summary>
    public Item GetCardVipReward() { return null; }
    public string GetPayItemAnnotate(PayConfigItem payItem) { return ""; }
    public void showSecondGame() { }
    public int getCurRoleID() { return 0; }
    public void setGameBuyShow(bool bl) { }
    public bool isGameBuyShow() { return false; }
    public void ShowGameBuy(int id, int type) { }
    public int getGameBuyID() { return 0; }
    public void setGameBuyID(int id) { }
    public void ShowGameBuyRole(int id, int type) { }
    public bool ShowBallonPackage(CallBack_Void_B c) { return false; }
    public void ShowUIMain() { }
    public void ShowVIP(PayPosCustom payPos, int l, int d) { }
    public void ShowCompanion(bool isGame, CallBack_Void callback) { }
    public void HideGameRun() { }
    public void RefreshResultButton(ButtonPayConfig b1, ButtonPayConfig b2, Vector3 b1Start, Vector3 b1One, string b2S) { }
    /// <summary>
    /// Each Calc member returns 0 for any input; for example, CalcRewardResult(100) gives 0.
    /// </summary>
    public float CalcRewardResult(float rewardNum) { return 0; }
    public float CalcScoreResult() { return 0; }
    public int CalcLuckyResult() { return 0; }
    public void treasureOpen(GameObject obj, CallBack_Void callback, bool isStop, bool isParticle) { }
    public void tresureInit(GameObject obj) { }
    public float CalcDropPrababityResult(float v) { return 0; }
    public int CalcDropAddResult(int v) { return 0; }
    public bool isShowFragment(List<Item> list,GameObject normal,GameObject fragment) { return false; }
    public void PlayGameFishAudio(bool isSuccess) { }
    public bool isGuiding(GameObject obj) { return false; }
    public void ShowGuidNextStep(GameObject obj) { }
    public void showPackage(GameObject obj, float f) { }
    public void RefreshModelButton(GameObject mb) { }
    public bool isShoot(int level) { return false; }
    public void ShowFishGame() { }
    public void ShowResultUnlockUpgrade(int index) { }
    public void ShowRoleCompaionPet(ModelLevelReward reward,int level) { }
    public bool isShowStrenth() { return false; }
    public void ShowStrenth(CallBack_Void callback1,CallBack_Void callback2) { }
    public void initModel(GameObject obj, Item itemID) { }
    public void setParticle(GameObject obj, int layer) { }
    public void HideSpeak() { }
    public void modelLevelPushHlper(GameObject obj, bool isRole, string start, CallBack_Void callback) { }
    /// <summary>
    /// Questions about enemies, guides and shooting all answer false, so no caller gets a yes from
    /// here.
    /// </summary>
    public bool isTouchEnmey() { return false; }
    public void ShowPackageRole() { }
    public void StopUIAudio() { }
    /// <summary>
    /// isRun answers false even during a run; the run's state is read through Master.IsGameRun
    /// instead.
    /// </summary>
    public bool isRun() { return false; }
    public void ShowPushpackage() { }
    public void ShowRandomPackage() { }
}
