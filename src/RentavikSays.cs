/*
 * Draws a four-colour sequence for a memory game and ends the game when all four pass flags are
 * set. While simeonsaysingame is true a countdown runs. Each expiry hides the colour objects and
 * restarts the countdown. The first to fourth flags chain the drawing of firstvalue to
 * fourthvalue, each from 1 to 4, and then set unlocked. This class only reads the pass flags and
 * only ever clears simeonsaysingame. PlayRed, PlayBlue, PlayGreen and PlayYellow each show one
 * colour for DownTime seconds and must be started with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RentavikSays : MonoBehaviour
{
    public GameObject red;
    public GameObject blue;
    public GameObject green;
    public GameObject yellow;
    [HideInInspector]
    public bool first;
    [HideInInspector]
    public bool second;
    [HideInInspector]
    public bool third;
    [HideInInspector]
    public bool fourth;
    [HideInInspector]
    public bool colordone;
    [HideInInspector]
    public bool unlocked;
    [HideInInspector]
    public bool firstpass;
    [HideInInspector]
    public bool secondpass;
    [HideInInspector]
    public bool thirdpass;
    [HideInInspector]
    public bool fourthpass;
    [HideInInspector]
    public bool simeonsaysingame;
    [HideInInspector]
    public int firstvalue;
    [HideInInspector]
    public int secondvalue;
    [HideInInspector]
    public int thirdvalue;
    [HideInInspector]
    public int fourthvalue;
    [SerializeField] private int DownTime;
    [SerializeField] private float timer;
    private float setTimer;
    [SerializeField]
    private Player1 player1;

    // Start is called before the first frame update
    void Start()
    {
        // The game stays idle until simeonsaysingame is set true, which this class never does
        // itself.
        simeonsaysingame = false;
        // Starting with first set makes the first expiry draw the whole sequence.
        first = true;
        second = false;
        third = false;
        fourth = false;
        // setTimer keeps the inspector countdown so each expiry can restart it.
        setTimer = timer;
        unlocked = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (simeonsaysingame == true)
        {
            Debug.Log("rentavik true");
            timer -= Time.deltaTime;
            // Each time the countdown expires the colour objects are hidden and it starts again
            // from setTimer.
            if (timer <= 0)
            {
                Debug.Log(timer);
                red.SetActive(false);
                blue.SetActive(false);
                green.SetActive(false);
                yellow.SetActive(false);
                timer = setTimer;
                Debug.Log("starting loop");
                // The flags cascade within one expiry: each block sets the next flag, and the
                // following if sees it in the same pass. So all four values are drawn on one
                // frame. Later expiries only hide the colours, because nothing here sets first
                // back to true.
                if (first == true)
                {
                    // Random.Range(0, 5) gives 0 to 4, so 5 never occurs; a 0 is redrawn until it
                    // is 1 to 4.
                    firstvalue = Random.Range(0, 5);
                    while (firstvalue == 0 | firstvalue == 5) 
                    {
                      firstvalue = Random.Range(0, 5);
                    }
                    first = false;
                    second = true;
                    Debug.Log("loop 1");
                    Debug.Log("first vlaue: " + firstvalue);
                }

                // Draws the second value the same way, redrawing a 0.
                if (second == true)
                {
                    secondvalue = Random.Range(0, 5);
                    while (secondvalue == 0 | secondvalue == 5)
                    {
                        secondvalue = Random.Range(0, 5);
                    }
                    second = false;
                    third = true;
                    Debug.Log("loop 2");
                    Debug.Log("second vlaue: " + secondvalue);
                }

                if (third == true)
                {
                    thirdvalue = Random.Range(0, 5);
                    while (thirdvalue == 0 | thirdvalue == 5)
                    {
                        thirdvalue = Random.Range(0, 5);
                    }
                    third = false;
                    fourth = true;
                    Debug.Log("loop 3");
                    Debug.Log("third vlaue: " + thirdvalue);
                }

                // The last draw sets unlocked instead of another step flag, which ends the chain.
                if (fourth == true)
                {
                    fourthvalue = Random.Range(0, 5);
                    while (fourthvalue == 0 | fourthvalue == 5)
                    {
                        fourthvalue = Random.Range(0, 5);
                    }
                    fourth = false;
                    unlocked = true;
                    Debug.Log("loop 4");
                    Debug.Log("fourth vlaue: " + fourthvalue);
                }

                
            }
            // This is checked every frame of the game, not only on expiry, and it needs all four
            // pass flags.
            if (firstpass == true & secondpass == true & thirdpass == true & fourthpass == true)
            {
                simeonsaysingame = false;
                Debug.Log("you won");
            }
        }

    }

    /// <summary>
    /// The colour stays on for DownTime whole seconds. A countdown expiry in Update hides it early
    /// if it comes first.
    /// </summary>
    public IEnumerator PlayRed()
    {
        red.SetActive(true);
        yield return new WaitForSeconds(DownTime);
        red.SetActive(false);
    }

    public IEnumerator PlayBlue()
    {
        blue.SetActive(true);
        yield return new WaitForSeconds(DownTime);
        blue.SetActive(false);
    }

    public IEnumerator PlayGreen()
    {
        green.SetActive(true);
        yield return new WaitForSeconds(DownTime);
        green.SetActive(false);
    }

    public IEnumerator PlayYellow()
    {
        yellow.SetActive(true);
        yield return new WaitForSeconds(DownTime);
        yellow.SetActive(false);
    }
}
