/*
 * Starts one continuous camera shake at startup and, each frame, scales it by how close Player is
 * to this object.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeByDistance : MonoBehaviour {
    public GameObject Player;
    private CameraShakeInstance _shakeInstance;

    public float Distance = 10;

    void Start()
    {
        _shakeInstance = CameraShaker.Instance.StartShake(2f, 14, 0);
    }

    // Update is called once per frame
    void Update()
    {
        float _distance = Vector3.Distance(Player.transform.position, transform.position);
        // Full shake at zero distance, none at Distance or beyond; e.g. Distance 10 and 4 units
        // apart gives 1 - 0.4 = 0.6.
        _shakeInstance.ScaleMagnitude = 1 - Mathf.Clamp01(_distance / Distance);
    }
}
