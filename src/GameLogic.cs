/*
 * Holds the life total, run timer and mini game flags that the player and mini game scripts read
 * and write. Each frame it advances and shows the timer, saves it to PlayerPrefs, drains life,
 * freezes or restores both players' speed from inMiniGame, and applies a reported failure. It then
 * loads GameOver at zero life and sets the water height from the life band.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour
{
    [HideInInspector]
    public bool inMiniGame;
    [HideInInspector]
    public bool isFlooding;
    [HideInInspector]
    public bool miniGameFail;
    public float lifePoints;
    private float player1savedspeed;
    public GameObject water;
    private float timer;
    public Text timerText;
    [SerializeField]
    private Player1 player1;
    [SerializeField]
    private Player2 player2;

    void Start()
    {
        isFlooding = false;
        // Player1's start speed is saved once and later restored to both players, so Player2 runs
        // at Player1's speed whenever no mini game is active.
        player1savedspeed = player1.maxSpeed;
        miniGameFail = false;
    }

    // Update is called once per frame
    void Update() 
    {
        timerText.text = timer.ToString("000.00");
        timer += Time.deltaTime;
        // MainMenu reads this "Time" value back to show the last run.
        PlayerPrefs.SetFloat("Time", timer);
        // Life drains at 2.5 points per second, so 100 points with no rewards last 40 seconds.
        lifePoints = lifePoints - 2.5f * Time.deltaTime;

        // While a mini game runs both players are frozen; a failure costs one extra point, once, and
        // ends the mini game.
        if (inMiniGame)
        {
            Debug.Log("IN MINI GAME from logic");
            player1.maxSpeed = 0;
            player2.maxSpeed = 0;
        }

        if (miniGameFail)
        {
            LostHealth();
            inMiniGame = false;
            miniGameFail = false;
        }

        if (!inMiniGame)
        {
            Debug.Log("Cancel player1");
            player1.maxSpeed = player1savedspeed;
            player2.maxSpeed = player1savedspeed;
        }

        if (lifePoints <= 0) 
        {
            Lose();
        }

        // The bands overlap and leave gaps. At 39.5 both the 0.15 and 0.3 checks pass and the
        // later one leaves 0.3. From 50 to 60 and at exactly 9, no check passes and the water
        // keeps its previous scale.
        if (lifePoints > 60)
        {
            water.transform.localScale = new Vector3(3.3f, 0, 0);
        }

        if (lifePoints < 50 && lifePoints > 39)
        {
            water.transform.localScale = new Vector3(3.3f, 0.15f, 0);
        }

        if (lifePoints < 40 && lifePoints > 29)
        {
            water.transform.localScale = new Vector3(3.3f, 0.3f, 0);
        }

        if (lifePoints < 30 && lifePoints > 19)
        {
            water.transform.localScale = new Vector3(3.3f, 0.45f, 0);
        }

        if (lifePoints < 20 && lifePoints > 9)
        {
            water.transform.localScale = new Vector3(3.3f, 0.6f, 0);
        }

        if (lifePoints < 9 && lifePoints > 0)
        {
            water.transform.localScale = new Vector3(3.3f, 0.85f, 0);
        }

    }

    void Lose() 
    {
        SceneManager.LoadScene("GameOver");
    }
    void LostHealth () 
    {
        // A failed mini game costs one point on top of the steady drain.
        lifePoints--;
        Debug.Log(lifePoints + "life");
    }
}
