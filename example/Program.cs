using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Plays the engine for the game: builds the objects the map scene holds (the map panel, the stamina HUD, the
// start), steps frames and prints what the map nodes and the HUD show; then enters the run of the level the map
// points at (the game's GameControl.EnterRun builds the run scene's root objects), plays the input given on the
// command line ("<seconds> <left|right|up|down>" pairs, then optionally "next" or "menu", the result button to
// press), prints what the run's objects hold as it goes, and the result screen at the end.
public static class Program
{
    public const float Frame = 0.05f;
    static MapScroller map;
    static UI_Physical hud;

    /// <summary>The map scene: its objects, the game's start, three frames.</summary>
    public static void ShowMap()
    {
        map = new GameObject("Map").AddComponent<MapScroller>();
        hud = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI_Physical"))).GetComponent<UI_Physical>();
        GameStart start = new GameObject("GameStart").AddComponent<GameStart>();
        start.map = map;
        start.physical = hud;
        for (int i = 0; i < 3; i++) Host.Step(1f);
    }

    /// <summary>
    /// Swipes dir with a finger in the middle of the screen: the finger goes down on one frame and moves 200
    /// pixels the next (the steps are the caller's).
    /// </summary>
    public static Touch[] Swipe(SwipeDir dir, int frame)
    {
        Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Vector2 by = dir == SwipeDir.Left ? new Vector2(-1, 0) : dir == SwipeDir.Right ? new Vector2(1, 0) : dir == SwipeDir.Up ? new Vector2(0, 1) : new Vector2(0, -1);
        return new[] { new Touch { position = frame == 0 ? from : from + by * 200f, phase = frame == 0 ? TouchPhase.Began : TouchPhase.Moved } };
    }

    static void Main(string[] args)
    {
        ShowMap();
        PrintMap();
        var input = new List<(float at, SwipeDir dir)>();
        string button = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "next" || args[i] == "menu") { button = args[i]; break; }
            input.Add((float.Parse(args[i], CultureInfo.InvariantCulture), (SwipeDir)Enum.Parse(typeof(SwipeDir), args[++i], true)));
        }
        GameControl.EnterRun();
        Run(input);
        if (button == null) return;
        // The button leads on: to the next level's run, which plays with no input, or back to the map.
        UIGameResult result = UIGameResult.Instance;
        if (result == null || !result.gameObject.activeSelf || button == "next" && !result.successUI.gameObject.activeSelf)
        {
            Console.WriteLine("press: " + button + ": no such button on this screen");
            return;
        }
        Console.WriteLine("press: " + button);
        if (button == "next") result.successUI.OnNextLevelBtnClick();
        else if (result.successUI.gameObject.activeSelf) result.successUI.OnRestartBtnClick();
        else result.failUI.OnMenuBtnClick();
        Host.Step(Frame);
        if (GameControl.instance != null) Run(new List<(float, SwipeDir)>());
        else PrintMap();
    }

    /// <summary>Steps the run until its result screen opens, swiping at the given times; prints the run as it goes.</summary>
    static void Run(List<(float at, SwipeDir dir)> input)
    {
        Console.WriteLine("run: level {0}", ModelLevelManager.instance.CurLevelID);
        PlayerControl.Instance.gameObject.AddComponent<ContactLog>();
        float time = 0;
        int next = 0, swipeFrame = -1;
        string last = "";
        while ((UIGameResult.Instance == null || !UIGameResult.Instance.gameObject.activeSelf) && time < 120)
        {
            if (swipeFrame < 0 && next < input.Count && time >= input[next].at) swipeFrame = 0;
            if (swipeFrame >= 0)
            {
                Input.SetTouches(Swipe(input[next].dir, swipeFrame));
                if (++swipeFrame == 2) { Console.WriteLine("  {0,5:0.00}s swipe {1}", time, input[next].dir); swipeFrame = -1; next++; }
            }
            Host.Step(Frame);
            time += Frame;
            PlayerControl p = PlayerControl.Instance;
            Character c = p.character;
            string state = string.Format("lane {0,2}{1}{2}  HP {3}  score {4}  coins {5}", c.trackId, c.isJump ? "  jumping" : "", c.isRoll ? "  rolling" : "",
                c.healthy.HealthyValue, (int)DynamicData.RunScore, UGameDataManager.getVali(GameData.PickUp_Id));
            if (state != last || Time.frameCount % 20 == 0)
                Console.WriteLine("  {0,5:0.00}s {1,5:0}m {2,4:0}m/s  {3}", time, DynamicData.RunDistance, p.currentSpeed, last = state);
        }
        UIGameResult result = UIGameResult.Instance;
        if (result == null || !result.gameObject.activeSelf)
            Console.WriteLine("result: none");
        else if (result.successUI.gameObject.activeSelf)
            Console.WriteLine("result: WIN  stars {0}  score {1}  coins {2}", UPlayerUtils.GetInt("KaiJiaCurStar", 0),
                result.successUI.gradeText.GetComponent<UnityEngine.UI.Text>().text, result.successUI.coinText.GetComponent<UnityEngine.UI.Text>().text);
        else
            Console.WriteLine("result: FAIL  stars {0}  score {1}", UPlayerUtils.GetInt("KaiJiaCurStar", 0), result.failUI.gradeText.text);
    }

    static void PrintMap()
    {
        Console.WriteLine("map:");
        for (int i = 0; i < map.transform.childCount; i++)
        {
            Transform node = map.transform.GetChild(i);
            string stars = "";
            for (int s = 1; s <= 3; s++)
            {
                SpriteRenderer star = node.Find("Star" + s).GetComponent<SpriteRenderer>();
                stars += !star.gameObject.activeSelf ? "-" : star.sprite.name == ConstType.LIANG_STAR ? "*" : "o";
            }
            Console.WriteLine("  level {0}  {1}  stars {2}{3}", node.Find("Number").GetComponent<TextMesh>().text,
                node.Find("Body").GetComponent<SkinnedMeshRenderer>().sharedMaterial.name == "LevelBodyDark" ? "locked" : "open  ",
                stars, node.Find("Guide").gameObject.activeSelf ? "  <- next" : "");
        }
        Console.WriteLine("stamina: {0} {1}", hud.physicalPoint.text, hud.remainTime.text);
        Console.WriteLine("drop box: {0}", GameObject.Find("DropBox/Box") != null ? "shown" : "none");
    }

    /// <summary>Prints each contact of the player's, and for an obstacle what touching it does.</summary>
    class ContactLog : MonoBehaviour
    {
        void OnTriggerEnter(Collider other)
        {
            // An obstacle's trigger result by its first name (the upper-case ones are the same values).
            ObstacleComponent obstacle = other.GetComponentInParent<ObstacleComponent>();
            string effect = obstacle == null ? "" : ": " + Array.Find(typeof(TriggerResult).GetFields(), f => f.IsStatic && f.GetValue(null).Equals(obstacle.triggerResult)).Name;
            Console.WriteLine("  {0,5:0.00}s contact {1} ({2}){3}  HP {4}", DynamicData.RunTime, other.name, other.tag, effect, PlayerControl.Instance.character.healthy.HealthyValue);
        }
    }
}
