using UnityEngine;

public class LeverTrigger : MonoBehaviour
{
    [SerializeField]
    private LeverGame lever;
    [SerializeField]
    private GameObject Leverobject;
    // Start is called before the first frame update
    void Start()
    {
        Leverobject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the lever game's state onto its display object each frame.
        if (lever.ingame)
        {
            Leverobject.SetActive(true);
        }
       
        else
        {
            Leverobject.SetActive(false);
        }
    }
}
