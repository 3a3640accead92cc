using UnityEngine;
public class CharacterOverview : MonoBehaviour
{
    [SerializeField]
    private CharacterSelectionManager player1;
    [SerializeField]
    private CharacterSelectionManager player2;
    public GameObject screen;
    public GameObject game;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Non-short-circuit AND; both selection managers must confirm before the selection screen
        // hides and the game object shows.
        if (player1.ready & player2.ready) 
        {
            screen.SetActive(false);
            game.SetActive(true);
        }
    }
}
