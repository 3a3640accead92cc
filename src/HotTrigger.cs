using UnityEngine;

public class HotTrigger : MonoBehaviour
{
    [SerializeField]
    private GameLogic logic;
    [SerializeField]
    private Hotspot hotspot;
    public GameObject hotobject;
    // Start is called before the first frame update
    void Start()
    {
        hotobject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Hides the meter after a result or whenever the game is not running.
        if (hotspot.win | hotspot.lose) 
        {
            hotobject.SetActive(false);
        }

        if (!hotspot.ingame) 
        {
            hotobject.SetActive(false);
        }
    }
}
