/*
 * Moves a Rewired-controlled character left and right, animates it, and starts one of three
 * minigames: hot, lever or lock. A minigame starts when the player presses Interact inside a
 * trigger with a matching tag, or when a three-second countdown runs out while the shared
 * GameLogic.inMiniGame flag is false. Starting any minigame sets that flag, which holds the
 * countdown at 3 and blocks further starts. It also sets miniGameTime, which zeroes maxSpeed.
 * Start must run before Update or FixedUpdate, because both read input through player.
 */
using UnityEngine;
using Rewired;


public class Player2 : MonoBehaviour
{
    /// <summary>
    /// The inMiniGame flag on this object is shared with Player1 and the minigames, and every start
    /// path sets it to true.
    /// </summary>
    [SerializeField] GameLogic logic;

    [SerializeField] Hotspot hothothot;
    [SerializeField] HotTrigger hottrigger;

    [SerializeField] LeverGame levergame;
    [SerializeField] GameObject lever;

    [SerializeField] WarframeTrigger warframetrigger;
    [SerializeField] WarframeLock warframelock;
    [SerializeField] WarframeManager warmanager;

    [SerializeField] CharacterSelectionManager controller1;
    [SerializeField] CharacterSelectionManager controller2;
    [SerializeField] GameObject controllerone;
    [SerializeField] GameObject controllertwo;
    [SerializeField] Player1 player1;

    public float maxSpeed;
    /// <summary>
    /// Seconds left before a random minigame roll; it is refilled to 3 whenever a minigame is
    /// active.
    /// </summary>
    float timer = 3;
    [HideInInspector]
    public bool miniGameTime;
    public int playerID;
    [HideInInspector]
    public Player player;

    Rigidbody2D rb;

    public int pressedvalue;
    public SpriteRenderer sprite;
    public Animator anim;
    float setTimer;

    // Start is called before the first frame update
    void Start()
    {
        // Every input read in this class goes through this Rewired player, so playerID must be set
        // before Start.
        player = ReInput.players.GetPlayer(playerID);
        rb = GetComponent<Rigidbody2D>();

        miniGameTime = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing Interact during the hot game halts it by clearing its direction and marking it
        // stopped.
        if (hothothot.ingame && player.GetButtonDown("Interact"))
        {
            hothothot.dir = 0;
            hothothot.stopped = true;
        }

        // Nothing in this class restores maxSpeed, so once a minigame has started the character
        // stays still.
        if (miniGameTime)
        {
            maxSpeed = 0;
        }

        // While a minigame runs the countdown is pinned at 3; otherwise it drains in real time,
        // taking about 180 frames at 60 fps.
        if (logic.inMiniGame)
        {
            timer = 3;
        }
        else
        {
            timer -= Time.deltaTime;
        }


        // If either selection manager holds this player's id, both controller prompt objects are
        // hidden.
        if (playerID == controller1.playerid || playerID == controller2.playerid)
        {
            controllerone.SetActive(false);
            controllertwo.SetActive(false);
        }

        Debug.Log("timer " + timer);
        if (timer <= 0)
        {
            Debug.Log("player 2: " + pressedvalue);

            // Integer Random.Range excludes its upper bound, so the roll is 0 to 3.
            pressedvalue = Random.Range(0, 4);
            miniGameTime = true;


            // Only a first roll of 0 enters the start logic; any other roll leaves timer at or
            // below zero, so the roll repeats on the next frame, with miniGameTime already set.
            if (pressedvalue == 0 || pressedvalue == 4)
            {
                pressedvalue = Random.Range(0, 4);
                // The roll is redone at most once when it equals Player1's value, so the two can
                // still match; a reroll of 0 starts nothing but still resets timer.
                if(pressedvalue == player1.pressedvalue)
                {
                    pressedvalue = Random.Range(0, 4);
                }

                //Hot Hot
                if (pressedvalue == 1)
                {
                    logic.inMiniGame = true;
                    hottrigger.hotobject.SetActive(true);
                    hothothot.Restart();
                    miniGameTime = true;
                }

                //lever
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
                    levergame.RestartGame();
                }

                //warframe lock
                if (pressedvalue == 3)
                {
                    logic.inMiniGame = true;
                    warframetrigger.warframegame.SetActive(true);
                    warframelock.Restart();
                    warmanager.Restart();
                    miniGameTime = true;
                }


                // Resets the countdown so the next roll waits three more seconds.
                timer = 3;

            }



        }



    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate returns the fixed step, so an axis of 0.5 with
        // maxSpeed 4 and a 0.02 s step moves the character 0.04 units per step.
        float moveX = player.GetAxis("Move") * maxSpeed;
        moveX *= Time.deltaTime;

        transform.Translate(moveX, 0, 0);



        // Axis sign sets facing and the Walk trigger; an axis of exactly zero sets Idle, once in
        // each of the two checks.
        if (player.GetAxis("Move") > 0)
        {
            sprite.flipX = false;
            anim.SetTrigger("Walk");
        }
        else if (player.GetAxis("Move") == 0)
        {
            anim.SetTrigger("Idle");
        }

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

    private void OnTriggerEnter(Collider other)
    {

        // Interact must be pressed in the same frame as the contact; the single & still evaluates
        // the in-minigame test.
        if (other.gameObject.tag == "Hot" && player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            Debug.Log("IN MINI GAME from player1");
            logic.inMiniGame = true;
            hottrigger.hotobject.SetActive(true);
            hothothot.Restart();
            miniGameTime = true;
        }

        if (other.gameObject.tag == "Lever" && player.GetButtonDown("Interact") & !logic.inMiniGame)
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

        if (other.gameObject.tag == "WarframeTrigger" && player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            logic.inMiniGame = true;
            warframetrigger.warframegame.SetActive(true);
            warframelock.Restart();
            warmanager.Restart();
            miniGameTime = true;
        }
    }

    /// <summary>
    /// This repeats every physics step while the trigger overlaps, so an Interact press at any
    /// moment inside the zone can start the matching minigame.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Hot" && player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            Debug.Log("IN MINI GAME from player1");
            logic.inMiniGame = true;
            hottrigger.hotobject.SetActive(true);
            hothothot.Restart();
            miniGameTime = true;
        }

        if (collision.gameObject.tag == "Lever" && player.GetButtonDown("Interact") & !logic.inMiniGame)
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

        if (collision.gameObject.tag == "WarframeTrigger" && player.GetButtonDown("Interact") & !logic.inMiniGame)
        {
            logic.inMiniGame = true;
            warframetrigger.warframegame.SetActive(true);
            warframelock.Restart();
            warmanager.Restart();
            miniGameTime = true;
        }
    }
}
