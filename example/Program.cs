using System;
using UnityEngine;

// Plays the engine for the game's start: builds the objects the map scene holds (the map panel,
// the stamina HUD, the start), steps frames, and prints what the map nodes and the HUD show.
static class Program
{
    static void Main()
    {
        MapScroller map = new GameObject("Map").AddComponent<MapScroller>();
        UI_Physical hud = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI_Physical"))).GetComponent<UI_Physical>();
        GameStart start = new GameObject("GameStart").AddComponent<GameStart>();
        start.map = map;
        start.physical = hud;
        for (int i = 0; i < 3; i++) Host.Step(1f);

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
    }
}
