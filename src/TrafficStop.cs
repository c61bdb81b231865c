/*
 * Halts a vehicle in "Stop" trigger zones and restarts it after it leaves. Entering a zone
 * disables AutoMoveAndRotate on the first four children and pauses the splineMove found on this
 * object or an ancestor. Leaving re-enables those children at once and resumes the spline a second
 * later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrafficStop : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.tag == "Stop")
        {
            // The object needs at least four children, each with an AutoMoveAndRotate, or GetChild
            // or the property access throws.
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            this.gameObject.transform.GetChild(1).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            this.gameObject.transform.GetChild(2).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            this.gameObject.transform.GetChild(3).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;

            this.gameObject.GetComponentInParent<SWS.splineMove>().Pause(0);

            Debug.Log("Here");
        }
    }

    private void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "Stop")
        {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            this.gameObject.transform.GetChild(1).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            this.gameObject.transform.GetChild(2).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            this.gameObject.transform.GetChild(3).gameObject.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            Debug.Log("There");
            // The spline resumes only after this 1 s wait, while the children start moving again
            // immediately.
            StartCoroutine(Wait(1));

        }
    }

    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        this.gameObject.GetComponentInParent<SWS.splineMove>().Resume();

    }

}
