using UnityEngine;

/// <summary>
/// Hides the assigned simeonsays object at startup; this class never shows it again.
/// </summary>
public class RentavikSaysTrigger : MonoBehaviour
{
    public GameObject simeonsays;
    // Start is called before the first frame update
    void Start()
    {
        simeonsays.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
