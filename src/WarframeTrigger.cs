using UnityEngine;

public class WarframeTrigger : MonoBehaviour
{
    public GameObject warframegame;
    [HideInInspector]
    public bool done;
    // Start is called before the first frame update
    void Start()
    {
        warframegame.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // While done stays true the game is hidden again every frame, even right after being
        // shown.
        if (done)
        {
            warframegame.SetActive(false);
        }
    }







}
