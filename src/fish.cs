using UnityEngine;

public class fish : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves one unit per second along its right; the object is destroyed past x = 15.
        transform.Translate(Vector3.right * Time.deltaTime);
        if (transform.position.x > 15)
        {
            Destroy(this.gameObject);
        }
    }
}
