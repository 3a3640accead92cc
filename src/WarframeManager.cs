/*
 * Shows exactly three distinct lock objects chosen at random from locks and hides the rest, both
 * on Start and whenever Restart is called. Three slots set to -1 record the choices, so a new pick
 * is redrawn until it differs from every slot.
 */
using UnityEngine;

public class WarframeManager : MonoBehaviour
{
    /// <summary>
    /// The -1 marker never equals a valid index, so empty slots block no picks.
    /// </summary>
    int[] shownLocks = new int[3];
    public GameObject[] locks;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].SetActive(false);
        }

        for (int i = 0; i < shownLocks.Length; i++)
        {
            shownLocks[i] = -1;
        }

        for(int i = 0; i < shownLocks.Length; i++)
        {
            int index;
            do
            {
                index = UnityEngine.Random.Range(0, locks.Length);
            }
            while (index == shownLocks[0] || index == shownLocks[1] || index == shownLocks[2]);
            shownLocks[i] = index;
            locks[shownLocks[i]].SetActive(true);


        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Repeats the Start selection so each new round shows a fresh set of three locks.
    /// </summary>
    public void Restart()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].SetActive(false);
        }

        for (int i = 0; i < shownLocks.Length; i++)
        {
            shownLocks[i] = -1;
        }

        for (int i = 0; i < shownLocks.Length; i++)
        {
            int index;
            do
            {
                index = UnityEngine.Random.Range(0, locks.Length);
            }
            while (index == shownLocks[0] || index == shownLocks[1] || index == shownLocks[2]);
            shownLocks[i] = index;
            locks[shownLocks[i]].SetActive(true);


        }
    }
}
