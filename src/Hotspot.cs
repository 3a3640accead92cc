/*
 * Runs a timing mini game. A meter slides between walls that it finds with 2D raycasts, and a stop
 * press grades its x position. Player1 sets stopped and dir to 0. The next Update turns the
 * position into win, extra or lose, pays out into GameLogic and clears inMiniGame. Restart, which
 * Player1 calls to begin a round, resets the flags, draws a new speed and recentres the meter.
 * HotTrigger reads win, lose and ingame.
 */
using UnityEngine;

public class Hotspot : MonoBehaviour
{
    [SerializeField]
    private GameLogic logic;
    public GameObject meter;
    [HideInInspector]
    public bool ingame;
    [HideInInspector]
    public float movenum;
    public float speed;
    public int raylength;
    [HideInInspector]
    public bool win;
    [HideInInspector]
    public bool extra;
    [HideInInspector]
    public bool lose;
    [HideInInspector]
    public bool stopped;
    [HideInInspector]
    public int dir;
    // Start is called before the first frame update
    void Start()
    {
        ingame = true;
        dir = 1;
        stopped = false;
        win = false;
        extra = false;
        lose = false;
        // The int overload of Random.Range excludes its upper bound, so speed is a whole number
        // from 8 to 14.
        speed = Random.Range(8,15);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(ingame);

        // The grades are: |x| < 0.25 is great, 0.41 to 1 on either side is good, and 1.1 to 4 is
        // bad. A stop in a gap, such as x = 0.3, 1.05 or 5, sets neither win nor lose. The stopped
        // branch below still ends that round with no reward or penalty.
        if (meter.transform.position.x > -0.25 & meter.transform.position.x < 0.25 & stopped)
        {
            Debug.Log("great");
            win = true;
            extra = true;
        }

        if (meter.transform.position.x > -1 & meter.transform.position.x < -0.41 & stopped)
        {
            Debug.Log("good");
            win = true;
        }

        if (meter.transform.position.x > 0.41 & meter.transform.position.x < 1 & stopped)
        {
            Debug.Log("good2");
            win = true;
        }
        if (meter.transform.position.x < -1.1 & meter.transform.position.x > -4 & stopped)
        {
            Debug.Log("bad uwu");
            lose = true;
        }
        if (meter.transform.position.x > 1.1 & meter.transform.position.x < 4 & stopped)
        {
            Debug.Log("bad uwu");
            lose = true;
        }

        Debug.DrawRay(meter.transform.position, meter.transform.right, Color.blue, raylength);
        Debug.DrawRay(meter.transform.position, -meter.transform.right, Color.blue, raylength);
        // Hits count only if they reach a collider within raylength units. Only the LeftWall and
        // RightWall tags reverse the direction.
        RaycastHit2D leftHit = Physics2D.Raycast(meter.transform.position, -meter.transform.right, raylength);
        RaycastHit2D rightHit = Physics2D.Raycast(meter.transform.position, meter.transform.right, raylength);
        

        if (ingame)
        {
            // After a stop, dir is 0, which holds the meter still while it is graded.
            meter.transform.Translate(meter.transform.right * dir * speed * Time.deltaTime);


            if (leftHit.collider != null)
            {
                Debug.Log("hit");
                if (leftHit.collider.gameObject.tag == "LeftWall")
                {
                    dir = 1;
                }
            }

            if (rightHit.collider != null)
            {
                Debug.Log("hit2");
                if (rightHit.collider.gameObject.tag == "RightWall")
                {
                    dir = -1;
                }
            }
            
            // A great stop sets both extra and win, giving 20 + 15 = 35 points. The round ends
            // this same frame, so the bonus is paid once, and Restart clears extra.
            if (extra)
            {
                logic.lifePoints = logic.lifePoints + 20;
            }

            if (win)
            {
                logic.inMiniGame = false;
                ingame = false;
                win = false;
                logic.lifePoints = logic.lifePoints + 15;
            }
            // The penalty itself goes through GameLogic.miniGameFail, which GameLogic turns into a
            // one point loss.
            if (lose)
            {
                logic.inMiniGame = false;
                ingame = false;
                logic.miniGameFail = true;
                lose = false;
            }
            // Any stop ends the round, including an ungraded one.
            if (stopped)
            {
                ingame = false;
                logic.inMiniGame = false;
            }
        }
    }

    public void Restart()
    {
        ingame = true;
        dir = 1;
        stopped = false;
        win = false;
        extra = false;
        lose = false;
        speed = Random.Range(8, 15);
        // The meter always restarts from the fixed point (0, 1.18, 0).
        meter.transform.position = new Vector3(0, 1.18f, 0);
    }
}
