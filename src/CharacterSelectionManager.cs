/*
 * Moves one player's selection marker between three spots and marks the player ready once a side
 * is confirmed. Each frame the Rewired Move axis puts the marker on a side spot, Cancel sends it
 * back to spot 0, and Interact on a side latches a confirm flag. A confirm flag copies the
 * playerID of the matching Player1 or Player2 into playerid and sets ready.
 */
using UnityEngine;
using Rewired;

public class CharacterSelectionManager : MonoBehaviour
{
    [SerializeField]
    private Player1 player1;
    [SerializeField]
    private Player2 player2;
    private Player player;
    public int playerid;
    public GameObject[] playerspots;
    public GameObject playerobject;
    private bool onspot;
    private bool lockin;
    private bool red;
    private bool blue;
    private bool confirmRed;
    private bool confirmBlue;
    [HideInInspector]
    public bool ready; 
    // Start is called before the first frame update
    void Start()
    {
        // The Rewired player is looked up once from the inspector playerid, so overwriting
        // playerid on confirm does not change which input this object reads.
        player = ReInput.players.GetPlayer(playerid);
        // Spot 0 is the neutral start. Spot 1 is the red side and spot 2 is the blue side, so
        // playerspots needs at least three entries.
        playerobject.transform.position = playerspots[0].transform.position;
        onspot = false;
        lockin = false;
        red = false;
        blue = false;
        ready = false;
    }

    // Update is called once per frame
    void Update()
    {
        float moveHoriz = player.GetAxis("Move");

        // A zero axis leaves the marker where it is. The two sign checks are exclusive, so red and
        // blue are never both true.
        if (moveHoriz > 0) 
        {
            playerobject.transform.position = playerspots[2].transform.position;
            onspot = true;
            blue = true;
            red = false;
        }

        if (moveHoriz < 0) 
        {
            playerobject.transform.position = playerspots[1].transform.position;
            onspot = true;
            blue = false;
            red = true;
        }

        // Cancel clears the side but not confirmRed or confirmBlue, so a confirmed choice stays in
        // force.
        if (player.GetButtonDown("Cancel")) 
        {
            playerobject.transform.position = playerspots[0].transform.position;
            onspot = false;
            blue = false;
            red = false;
        }
        
        if (player.GetButtonDown("Interact") & onspot)
        {
            lockin = true;
        }

        if (onspot & red & player.GetButtonDown("Interact"))
        {
            confirmRed = true;
        }

        if (onspot & blue & player.GetButtonDown("Interact"))
        {
            confirmBlue = true;
        }

        // If both confirm flags have been set, the red branch runs last, so playerid ends as
        // Player1's id.
        if (confirmBlue) 
        {
            playerid = player2.playerID;
            ready = true;
        }

        if (confirmRed) 
        {
            playerid = player1.playerID;
            ready = true;
        }
    }
}
