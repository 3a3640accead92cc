/*
 * Runs a two-player lever game. Both players press Interact, and after the first pull the partner
 * must follow before partnertimer runs out. Player1 starts a round by setting ingame and calling
 * RestartGame, which restores both timers from values captured in Start. A win adds 15 life points
 * and a loss sets GameLogic.miniGameFail. Either result sets both speeds to 4 and clears
 * inMiniGame. LeverTrigger shows the lever object while ingame is true.
 */
using UnityEngine;

public class LeverGame : MonoBehaviour
{
    [SerializeField]
    private GameLogic logic;
    public Player1 player1;
    public Player2 player2;
    public GameObject lever1;
    public GameObject lever2;
    public float timer;
    public float partnertimer;
    [HideInInspector]
    public float setTimer;
    [HideInInspector]
    public float setPartnerTime;
    [HideInInspector]
    public bool lever1pull;
    [HideInInspector]
    public bool lever2pull;
    [HideInInspector]
    public bool ingame;
    [HideInInspector]
    public bool win;
    [HideInInspector]
    public bool lose;
    // Start is called before the first frame update
    void Start()
    {
        lever1.SetActive(true);
        lever2.SetActive(true);
        lever1pull = false;
        lever2pull = false;
        win = false;
        lose = false;
        // These copies keep the inspector timer values so RestartGame can rewind the countdowns
        // each round.
        setTimer = timer;
        setPartnerTime = partnertimer;
    }

    // Update is called once per frame
    void Update()
    {
        if (ingame & !win & !lose) 
        {
            timer -= Time.deltaTime;
            if (player1.player.GetButtonDown("Interact"))
            {
                lever1.SetActive(false);
                lever1pull = true;
            }

            if (player2.player.GetButtonDown("Interact"))
            {
                lever2.SetActive(false);
                lever2pull = true;
            }

            // The partner countdown runs only while exactly one lever is pulled. With partnertimer
            // at 2, the second player has 2 seconds after the first pull.
            if (lever1pull & !lever2pull) 
            {
                partnertimer -= Time.deltaTime;
            }

            if (lever2pull & !lever1pull)
            {
                partnertimer -= Time.deltaTime;
            }

            if (lever1pull & lever2pull)
            {
                logic.inMiniGame = false;
                ingame = false;
                win = true;
                Debug.Log("win");
            }

            // When both levers are pulled, both halves of this test are false, so a pair pulled on
            // the expiry frame still wins.
            if ((partnertimer <= 0 & !lever1pull) || (partnertimer <= 0 & !lever2pull))
            {
                logic.inMiniGame = false;
                ingame = false;
                lose = true;
                Debug.Log("lose");
            }

            // These run on the same frame the result is set, because the outer guard is checked
            // only on entry. From the next frame the guard skips the block, so the reward or
            // failure is applied once.
            if (lose) 
            {
                player1.maxSpeed = 4;
                player2.maxSpeed = 4;
                logic.miniGameFail = true;
            }
            if (win)
            {
                player1.maxSpeed = 4;
                player2.maxSpeed = 4;
                logic.lifePoints = logic.lifePoints + 15;
            }
        }
    }

    public void RestartGame() 
    {
        partnertimer = setPartnerTime;
        timer = setTimer;
        lever1pull = false;
        lever2pull = false;
        win = false;
        lose = false;
        ingame = true;
    }
}
