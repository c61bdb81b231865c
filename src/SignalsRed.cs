/*
 * Runs a traffic light as an endless chain of coroutines: green 5 s, then red 5 s, then yellow 1
 * s, and round again. Each step starts the next, so only one timer runs at a time.
 * RedSignalTrigger carries the "RedSignal" tag only while red is lit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SignalsRed : MonoBehaviour
{
    public GameObject RedSignalTrigger;

    public GameObject Red;
    public GameObject Yellow;
    public GameObject Green;
    // Start is called before the first frame update
    void Start()
    {
        // The chain enters at the green-to-red step after 1 s, so which lamps show before then is
        // set in the scene.
        StartCoroutine(GreenSignalOff(1));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator RedSignalOff(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        Red.SetActive(false);
        Yellow.SetActive(true);
        RedSignalTrigger.tag = "Untagged";

        StartCoroutine(YellowSignalOff(1));
    }

    IEnumerator YellowSignalOff(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        Yellow.SetActive(false);
        Green.SetActive(true);

        StartCoroutine(GreenSignalOff(5));
    }

    IEnumerator GreenSignalOff(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        Green.SetActive(false);
        Red.SetActive(true);
        RedSignalTrigger.tag = "RedSignal";

        StartCoroutine(RedSignalOff(5));
    }
}
