/*
 * Runs the rotating pointer of a lock mini game. It circles revolveAround, and holding Interact
 * while it overlaps a "Lock" collider disables that lock and counts it. At three locks it hides
 * the game object held by WarframeTrigger, clears GameLogic.inMiniGame and adds 10 life points.
 * Restart, called by Player1, resets the count and WarframeTrigger.done.
 */
using UnityEngine;
using Rewired;

public class WarframeLock : MonoBehaviour
{
    [SerializeField]
    private WarframeTrigger trigger;
    [SerializeField]
    private GameLogic logic;
    public Transform revolveAround;
    public float speed;
    private Vector3 zAxis = new Vector3(0,0,1);
    public bool canPress;
    [HideInInspector]
    public int howmany;
    [SerializeField]
    private int playerID;
    [SerializeField]
    private Player player;
    // Start is called before the first frame update
    void Start()
    {
        player = ReInput.players.GetPlayer(playerID);
        canPress = false;
        howmany = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per frame, so the sweep depends on frame rate: speed 2 at 60 fps is
        // 120 degrees per second.
        transform.RotateAround(revolveAround.position, zAxis, speed);
        if (canPress & player.GetButtonUp("Interact"))
        {
            Debug.Log("hit");
        } 

        // This check repeats on every frame the component runs while howmany is 3 or more. Restart
        // sets howmany back to 0.
        if (howmany >= 3)
        {
            trigger.warframegame.SetActive(false);
            logic.inMiniGame = false;
            logic.lifePoints = logic.lifePoints + 10;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(collision.gameObject);
        if (collision.gameObject.tag == "Lock")
        {
            // canPress only gates the log in Update and has no effect on counting.
            canPress = true;
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // This uses the held state, so keeping Interact down as the pointer sweeps over a lock
        // takes it. The disabled lock stops triggering, so each lock is counted once.
        if (collision.gameObject.tag == "Lock" && player.GetButton("Interact"))
        {
            collision.gameObject.SetActive(false);
            howmany++;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "Lock")
        {
            canPress = false;
        }
    }

    public void Restart()
    {
        howmany = 0;
        trigger.done = false;
    }
}
