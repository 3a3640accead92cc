using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrackManager : MonoBehaviour
{
    private int[] shownCracks = new int[1];
    public GameObject[] cracks;
    private float startCrack;
    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int arguments returns 15 to 44 whole seconds, set before the coroutine
        // reads it.
        startCrack = Random.Range(15, 45);
        StartCoroutine(ShowCracks());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every cycle hides all cracks, then shows one random crack that differs from the last, then
    /// restarts itself.
    /// </summary>
    IEnumerator ShowCracks()
    {
        yield return new WaitForSeconds(startCrack);

        for (int j = 0; j < cracks.Length; j++)
        {
            cracks[j].SetActive(false);
        }

        for (int i = 0; i < shownCracks.Length; i++)
        {
            int index = Random.Range(0, cracks.Length);
            // With a single crack this loop cannot exit once shownCracks[0] is 0.
            while (index == shownCracks[0])
            {
                index = Random.Range(0, cracks.Length);
            }
            shownCracks[i] = index;
            cracks[shownCracks[i]].SetActive(true);
        }

        StartCoroutine(ShowCracks());

    }
}
