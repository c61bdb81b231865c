// Stand-in for EZCameraShake: moving the camera is the renderer's part; it keeps the shakes started and
// whether each is fading in or out.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        public readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();

        void Awake()
        {
            Instance = this;
        }

        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            CameraShakeInstance shake = new CameraShakeInstance();
            shake.StartFadeIn(fadeInTime);
            shakes.Add(shake);
            return shake;
        }
    }

    public class CameraShakeInstance
    {
        public float ScaleMagnitude = 1;
        public bool DeleteOnInactive;
        public bool fadingIn { get; private set; }

        public void StartFadeIn(float fadeInTime)
        {
            fadingIn = true;
        }

        public void StartFadeOut(float fadeOutTime)
        {
            fadingIn = false;
        }
    }
}
