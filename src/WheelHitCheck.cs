/*
 * Collects every WheelCollider under this object at start, then each frame checks which ground
 * each wheel touches and switches on one of three traffic objects by that ground's tag, turning
 * the other two off. Wheels are visited in order, so when wheels rest on differently tagged tiles
 * the last wheel checked in the frame decides which object stays active. Ground carrying none of
 * the three tags, or a wheel in the air, leaves the current state unchanged. A coroutine can also
 * wait and then report level completion.
 */
using UnityEngine;
using System.Collections;

public class WheelHitCheck : MonoBehaviour {

    public WheelCollider[] wheelsColliders;
    public string tagForHit0 = "Tile0";
    public string tagForHit1 = "Tile1";
    public string tagForHit2 = "Tile2";
    public GameObject Traffic0;
    public GameObject Traffic1;
    public GameObject Traffic2;


    void Start()
    {

        GetWheelCollidersInHierarchy();
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < wheelsColliders.Length; i++)
        {

            // Each getWheelHit call queries the collider again; a wheel not touching ground yields
            // a hit with no collider, so this test skips airborne wheels.
            if (getWheelHit(wheelsColliders[i]).collider)
            {

                if (getWheelHit(wheelsColliders[i]).collider.tag == tagForHit0)
                {
                    Traffic0.SetActive(true);
                    Traffic1.SetActive(false);
                    Traffic2.SetActive(false);
                    // Skips the remaining tag checks for this wheel once a match is applied.
                    continue;
                }
            }
            if (getWheelHit(wheelsColliders[i]).collider)
            {
                if (getWheelHit(wheelsColliders[i]).collider.tag == tagForHit1)
                {
                    Traffic0.SetActive(false);
                    Traffic1.SetActive(true);
                    Traffic2.SetActive(false);
                    continue;
                }

            }
            if (getWheelHit(wheelsColliders[i]).collider)
            {
                if (getWheelHit(wheelsColliders[i]).collider.tag == tagForHit2)
                {
                    Traffic0.SetActive(false);
                    Traffic1.SetActive(false);
                    Traffic2.SetActive(true);
                }
            }

        }
    }


    WheelHit getWheelHit(WheelCollider wc)
    {
        WheelHit hit;
        // The return value saying whether the wheel is grounded is ignored; callers test the hit's
        // collider instead.
        wc.GetGroundHit(out hit);
        return hit;
    }

    void GetWheelCollidersInHierarchy()
    {
        wheelsColliders = transform.GetComponentsInChildren<WheelCollider>();
    }
    /// <summary>
    /// Waits waitTime seconds, then reports level completion through CanvasScript's shared
    /// instance; it only runs when started with StartCoroutine.
    /// </summary>
    IEnumerator WaitGE(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

                CanvasScript.Instance.levelComplete();

    }
}
