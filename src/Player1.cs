/*
 * Drives one Rewired-controlled character and starts the three mini games. FixedUpdate moves it
 * along x by the Move axis and sets the walk or idle animation. Update stops the Hotspot meter on
 * Interact, runs a 3 second timer outside mini games and, when the timer expires, may start a
 * random game. Pressing Interact inside a tagged trigger starts the matching game directly. Each
 * start sets GameLogic.inMiniGame, which freezes both players, and calls that game's restart
 * method. Player2 is read only for its pressedvalue.
 */
using UnityEngine;
using Rewired;

public class Player1 : MonoBehaviour
{
    [SerializeField]
    private GameLogic logic;
    [SerializeField]
    private Hotspot hothothot;
    [SerializeField]
    private HotTrigger hottrigger;
    [SerializeField]
    private LeverGame levergame;
    [SerializeField]
    private GameObject lever;
    [SerializeField]
    private WarframeTrigger warframetrigger;
    [SerializeField]
    private WarframeLock warframelock;
    [SerializeField]
    private WarframeManager warmanager;
    [SerializeField]
    private CharacterSelectionManager controller1;
    [SerializeField]
    private CharacterSelectionManager controller2;
    [SerializeField]
    private GameObject controllerone;
    [SerializeField]
    private GameObject controllertwo;
    /// <summary>
    /// The 3 second default is copied into setTimer in Start and used for every reset.
    /// </summary>
    private float timer = 3f;
    private float setTimer;
    public float maxSpeed;
    [HideInInspector]
    public bool miniGameTime;
    public int playerID; // The Rewired player id of this character
    [SerializeField]
    private Player2 player2;
    [HideInInspector]
    public Player player; // The Rewired Player
    private Rigidbody2D rb; // Rigidbody2D cached for efficiency
    public SpriteRenderer sprite;
    public Animator anim;
    public int pressedvalue;

    void Start()
    {
        player = ReInput.players.GetPlayer(playerID);
        rb = GetComponent<Rigidbody2D>();
        miniGameTime = false;
        setTimer = timer;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step. With the axis at 1, maxSpeed
        // at 4 and a 0.02 s step, the character moves 0.08 units per step.
        float moveX = player.GetAxis("Move") * maxSpeed;
        moveX *= Time.deltaTime;
        transform.Translate(moveX, 0, 0);
        // Walk is set while the axis is off zero, Idle only while it is zero.
        if (player.GetAxis("Move") > 0)
        {
            sprite.flipX = false;
            anim.SetTrigger("Walk");
        }
        else if (player.GetAxis("Move") == 0)
        {
            anim.SetTrigger("Idle");
        }

        // On a zero axis both else branches fire, so Idle is triggered twice in that step.
        if (player.GetAxis("Move") < 0)
        {
            sprite.flipX = true;
            anim.SetTrigger("Walk");
        }
        else if (player.GetAxis("Move") == 0)
        {
            anim.SetTrigger("Idle");
        }
    }

    void Update()
    {
        // Any Interact press while the meter runs stops it, wherever the character stands. Hotspot
        // grades the stop on its next Update.
        if (hothothot.ingame)
        {
            if (player.GetButtonDown("Interact"))
            {
                hothothot.dir = 0;
                hothothot.stopped = true;
                
            }
        }

        // GameLogic also writes maxSpeed every frame and restores it when no mini game runs.
        if (miniGameTime)
        {
            maxSpeed = 0;
        }

        // The timer is held full during a mini game and counts down only between games.
        if (logic.inMiniGame)
        {
            timer = setTimer;
        }
        else
        {
            timer -= Time.deltaTime;
        }

        // Once either selection manager has copied this character's playerID into its playerid,
        // both controller prompt objects are hidden.
        if (playerID == controller1.playerid || playerID == controller2.playerid)
        {
            controllerone.SetActive(false);
            controllertwo.SetActive(false);
        }

        Debug.Log("timer " + timer);
        // Random.Range(0, 4) gives 0 to 3, so only a first draw of 0 enters the inner block. Any
        // other draw leaves the timer expired and draws again next frame. Inside, a second draw
        // picks 1 (hot spot), 2 (lever), 3 (lock) or 0 (nothing), with one redraw if it matches
        // Player2's value, and the new value can still match. For example, 0 then 3 starts the
        // lock game.
        if (timer <= 0)
        {

            // This logs the value from the previous draw, before the new one replaces it.
            Debug.Log("player 1: " + pressedvalue);
            pressedvalue = Random.Range(0, 4);
            miniGameTime = true;
            if (pressedvalue == 0 | pressedvalue == 4)
            {
                pressedvalue = Random.Range(0, 4);
                if (pressedvalue == player2.pressedvalue)
                {
                    pressedvalue = Random.Range(0, 4);
                }

                if (pressedvalue == 1)
                {
                    logic.inMiniGame = true;
                    hottrigger.hotobject.SetActive(true);
                    hothothot.Restart();
                    miniGameTime = true;
                }

                if (pressedvalue == 2)
                {
                    logic.inMiniGame = true;
                    lever.SetActive(true);
                    levergame.ingame = true;
                    levergame.win = false;
                    levergame.lose = false;
                    miniGameTime = true;
                    levergame.lever1pull = false;
                    levergame.lever2pull = false;
                    // RestartGame also sets ingame and clears the pull, win and lose flags, so it
                    // covers the field writes above it.
                    levergame.RestartGame();
                }

                if (pressedvalue == 3)
                {
                    logic.inMiniGame = true;
                    warframetrigger.warframegame.SetActive(true);
                    warframelock.Restart();
                    warmanager.Restart();
                    miniGameTime = true;
                }
                // The reset happens even when the inner draw is 0, which gives another 3 seconds
                // with no game started.
                timer = setTimer;

            }
                
        }

    }

    /// <summary>
    /// Unity sends this message only for 3D trigger contacts. Each branch also needs Interact
    /// pressed on that same frame and no mini game running.
    /// </summary>
    void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.tag == "Hot" & player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            Debug.Log("IN MINI GAME from player1");
            logic.inMiniGame = true;
            hottrigger.hotobject.SetActive(true);
            hothothot.Restart();
            miniGameTime = true;
        }

        if (other.gameObject.tag == "Lever" & player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            logic.inMiniGame = true;
            lever.SetActive(true);
            levergame.ingame = true;
            levergame.win = false;
            levergame.lose = false;
            miniGameTime = true;
            levergame.lever1pull = false;
            levergame.lever2pull = false;
            levergame.RestartGame();
        }

        if (other.gameObject.tag == "WarframeTrigger" & player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            logic.inMiniGame = true;
            warframetrigger.warframegame.SetActive(true);
            warframelock.Restart();
            warmanager.Restart();
            miniGameTime = true;
        }
    }

    /// <summary>
    /// This runs on every physics step while the 2D overlap lasts, so Interact can be pressed at
    /// any time while standing in the trigger. Once a branch sets inMiniGame, the later checks
    /// fail.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Hot" & player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            Debug.Log("IN MINI GAME from player1");
            logic.inMiniGame = true;
            hottrigger.hotobject.SetActive(true);
            hothothot.Restart();
            miniGameTime = true;
        }

        if (collision.gameObject.tag == "Lever" & player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            logic.inMiniGame = true;
            lever.SetActive(true);
            levergame.ingame = true;
            levergame.win = false;
            levergame.lose = false;
            miniGameTime = true;
            levergame.lever1pull = false;
            levergame.lever2pull = false;
            levergame.RestartGame();
        }

        if (collision.gameObject.tag == "WarframeTrigger" & player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            logic.inMiniGame = true;
            warframetrigger.warframegame.SetActive(true);
            warframelock.Restart();
            warmanager.Restart();
            miniGameTime = true;
        }
    }
}
