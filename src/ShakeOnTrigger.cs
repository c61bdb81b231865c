/*
 * Creates a camera shake at startup and fades it out at once so it starts silent, then fades it in
 * over one second when a Player-tagged collider enters the trigger and out over three seconds when
 * it leaves.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeOnTrigger : MonoBehaviour
{
    private CameraShakeInstance _shakeInstance;

    void Start()
    {
        _shakeInstance = CameraShaker.Instance.StartShake(2f, 15, 2);
        _shakeInstance.StartFadeOut(0);
        _shakeInstance.DeleteOnInactive = true;
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            _shakeInstance.StartFadeIn(1f);
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            _shakeInstance.StartFadeOut(3);
        }
    }
}
