// Stand-in for Unity Standard Assets' car controller: no car physics runs here, so the host's part sets
// the speed and the brake input as the physics would.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float CurrentSpeed { get; set; }
        public float BrakeInput { get; set; }
    }
}
