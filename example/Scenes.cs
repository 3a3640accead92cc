// Builds the game's scenes in code, as Unity's scene files would: the objects, their components and the
// values set in the inspector. Art is a blank game object.
using System;
using System.Linq;
using System.Reflection;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// LoadScene clears every object before it calls the builder, so each load makes fresh objects.
    /// MainMenu and GameOver build the same menu with a time text, and Help builds it without one.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = () => Menu(true);
        SceneManager.scenes["Help"] = () => Menu(false);
        SceneManager.scenes["GameOver"] = () => Menu(true);
        SceneManager.scenes["Game"] = Game;
        SceneManager.scenes["Benchmark03"] = Benchmark;
    }

    /// <summary>
    /// The position is in world space, and the parent only places the object in the hierarchy for
    /// activation and destruction. Children are therefore given absolute coordinates. Each new
    /// object joins the scene's list, and that order is what "show" prints.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>An object tagged with its name, with a box collider of that size.</summary>
    static GameObject Box(string name, float x, float y, float size, bool isTrigger, GameObject parent)
    {
        var made = Make(name, x, y, parent);
        // The tag is the object's name, e.g. "LeftWall".
        made.tag = name;
        // The collider is centred on the object's position and is size by size.
        var box = made.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        box.isTrigger = isTrigger;
        return made;
    }

    /// <summary>Sets a field, private [SerializeField] ones too, as Unity's scene loading does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static void Menu(bool showsTime)
    {
        var menu = Make("Menu").AddComponent<MainMenu>();
        if (showsTime)
            menu.timeText = Make("Time").AddComponent<Text>();
    }

    static void Benchmark()
    {
        Make("Benchmark03").AddComponent<Benchmark03>().TheFont = new Font { name = "Font", material = new Material { name = "Font Material" } };
    }

    static CharacterSelectionManager Selection(int id, float y, GameObject screen)
    {
        // The marker starts on the neutral spot at x 0, with the red and blue spots at x -2 and 2
        // on the same row.
        var selection = Make("Selection" + id, 0, y, screen).AddComponent<CharacterSelectionManager>();
        selection.playerid = id;
        selection.playerspots = new[] { Make("Neutral" + id, 0, y, screen), Make("Red" + id, -2, y, screen), Make("Blue" + id, 2, y, screen) };
        selection.playerobject = Make("Marker" + id, 0, y, screen);
        return selection;
    }

    /// <summary>
    /// Each named field has to exist on T. The Rigidbody2D and the default non-trigger 1 by 1
    /// collider stay on the same body.
    /// </summary>
    static T Character<T>(string name, float x, int id, GameObject game) where T : MonoBehaviour
    {
        var body = Make(name, x, 0, game);
        var character = body.AddComponent<T>();
        Set(character, "playerID", id);
        Set(character, "maxSpeed", 4f);
        Set(character, "sprite", body.AddComponent<SpriteRenderer>());
        Set(character, "anim", body.AddComponent<Animator>());
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        return character;
    }

    static void Game()
    {
        var screen = Make("screen");
        var selection0 = Selection(0, 2, screen);
        var selection1 = Selection(1, -2, screen);
        var overview = Make("CharacterOverview").AddComponent<CharacterOverview>();
        var game = Make("game");
        // Behaviours get Awake and Start only once their object is active in the hierarchy.
        // Everything under "game" waits until it is activated, and its colliders are left out of
        // ray casts and trigger passes until then.
        game.SetActive(false);
        overview.screen = screen;
        overview.game = game;
        Set(overview, "player1", selection0);
        Set(overview, "player2", selection1);

        // Rewired ids 0 and 1 are the ids that commands such as "0 Move 1" use.
        var player1 = Character<Player1>("Player1", -3, 0, game);
        var player2 = Character<Player2>("Player2", 3, 1, game);
        var logic = Make("GameLogic", 0, 0, game).AddComponent<GameLogic>();
        logic.lifePoints = 60;
        logic.water = Make("Water", 0, -4, game);
        logic.timerText = Make("Timer", 0, 5, game).AddComponent<Text>();
        var controllerone = Make("Controller1", -3, 1, game);
        var controllertwo = Make("Controller2", 3, 1, game);

        var hotobject = Make("HotHot", 0, 1.18f, game);
        var hotspot = hotobject.AddComponent<Hotspot>();
        hotspot.raylength = 1;
        hotspot.meter = Make("Meter", 0, 1.18f, hotobject);
        // The walls are solid boxes, but ray casts hit any active box, trigger or not.
        Box("LeftWall", -4.5f, 1.18f, 1, false, hotobject);
        Box("RightWall", 4.5f, 1.18f, 1, false, hotobject);
        // The trigger is 3 units left of Player1. Boxes overlap only when their centres are closer
        // than half the sum of their sizes, here 1 unit.
        var hottrigger = Box("Hot", -6, 0, 1, true, game).AddComponent<HotTrigger>();
        hottrigger.hotobject = hotobject;

        var levers = Make("Levers", 0, -1, game);
        var levergame = Make("LeverGame", 0, 0, game).AddComponent<LeverGame>();
        levergame.lever1 = Make("Lever1", -1, -1, levers);
        levergame.lever2 = Make("Lever2", 1, -1, levers);
        levergame.timer = 10;
        levergame.partnertimer = 2;
        levergame.player1 = player1;
        levergame.player2 = player2;
        var levertrigger = Box("Lever", 6, 0, 1, true, game).AddComponent<LeverTrigger>();

        // The piece orbits a centre at radius 2, starting between two of the six locks on that circle.
        var lockgame = Make("LockGame", 0, 4, game);
        var centre = Make("Centre", 0, 4, lockgame);
        // Degrees map to a point on the circle of radius 2 around (0, 4). At 30 degrees the point
        // is (1.73, 5.00); the locks at 0 and 60 degrees sit at (2, 4) and (1, 5.73). At the start
        // the piece is 1 unit above the first lock, more than the 0.5 needed to overlap.
        GameObject OnCircle(string name, double degrees, bool isTrigger) => Box(name,
            (float)(2 * Math.Cos(degrees * Math.PI / 180)), (float)(4 + 2 * Math.Sin(degrees * Math.PI / 180)), 0.5f, isTrigger, lockgame);
        var warframelock = OnCircle("Piece", 30, false).AddComponent<WarframeLock>();
        warframelock.revolveAround = centre.transform;
        warframelock.speed = 3;
        var warmanager = lockgame.AddComponent<WarframeManager>();
        // The locks are triggers, so the piece passing over one sends trigger messages to both
        // objects.
        warmanager.locks = Enumerable.Range(0, 6).Select(i => OnCircle("Lock", 60 * i, true)).ToArray();
        var warframetrigger = Box("WarframeTrigger", 0, 0, 1, true, game).AddComponent<WarframeTrigger>();
        warframetrigger.warframegame = lockgame;

        var cracks = new[] { Make("Crack1", -4, 3, game), Make("Crack2", 0, 3, game), Make("Crack3", 4, 3, game) };
        Make("CrackManager", 0, 0, game).AddComponent<CrackManager>().cracks = cracks;
        // The wall is whole until the first crack shows.
        foreach (var crack in cracks)
            crack.SetActive(false);

        var simeonsays = Make("RentavikSays", 0, -2, game);
        var says = simeonsays.AddComponent<RentavikSays>();
        says.red = Make("Red", -1.5f, -2, simeonsays);
        says.blue = Make("Blue", -0.5f, -2, simeonsays);
        says.green = Make("Green", 0.5f, -2, simeonsays);
        says.yellow = Make("Yellow", 1.5f, -2, simeonsays);
        Make("RentavikSaysTrigger", 0, 0, game).AddComponent<RentavikSaysTrigger>().simeonsays = simeonsays;

        Make("fish", 10, -3, game).AddComponent<fish>();
        Make("MusicManager", 0, 0, game).AddComponent<MusicManager>();

        // The cross-references are set only once every object exists. This still happens before
        // any frame, so Awake sees them.
        foreach (var selection in new[] { selection0, selection1 })
        {
            Set(selection, "player1", player1);
            Set(selection, "player2", player2);
        }
        // Both character types have to declare every one of these fields.
        foreach (var character in new MonoBehaviour[] { player1, player2 })
        {
            Set(character, "logic", logic);
            Set(character, "hothothot", hotspot);
            Set(character, "hottrigger", hottrigger);
            Set(character, "levergame", levergame);
            Set(character, "lever", levers);
            Set(character, "warframetrigger", warframetrigger);
            Set(character, "warframelock", warframelock);
            Set(character, "warmanager", warmanager);
            Set(character, "controller1", selection0);
            Set(character, "controller2", selection1);
            Set(character, "controllerone", controllerone);
            Set(character, "controllertwo", controllertwo);
        }
        Set(player1, "player2", player2);
        Set(player2, "player1", player1);
        Set(logic, "player1", player1);
        Set(logic, "player2", player2);
        Set(hotspot, "logic", logic);
        Set(hottrigger, "logic", logic);
        Set(hottrigger, "hotspot", hotspot);
        Set(levergame, "logic", logic);
        Set(levertrigger, "lever", levergame);
        Set(levertrigger, "Leverobject", levers);
        Set(warframelock, "trigger", warframetrigger);
        Set(warframelock, "logic", logic);
        // DownTime is boxed as an int and timer as a float, so their fields need those types.
        Set(says, "DownTime", 1);
        Set(says, "timer", 3f);
        Set(says, "player1", player1);
    }
}
