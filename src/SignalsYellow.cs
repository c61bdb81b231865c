/*
 * Runs the same endless red, yellow, green coroutine chain as the red-first light, with
 * RedSignalTrigger tagged "RedSignal" only during red.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SignalsYellow : MonoBehaviour
{
    public GameObject RedSignalTrigger;

    public GameObject Red;
    public GameObject Yellow;
    public GameObject Green;
    // Start is called before the first frame update
    void Start()
    {
        // Entering at the red-to-yellow step shifts the phase: yellow at 1 s, green at 2 s, red at
        // 7 s, then 5 s red, 1 s yellow and 5 s green on repeat.
        StartCoroutine(RedSignalOff(1));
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
