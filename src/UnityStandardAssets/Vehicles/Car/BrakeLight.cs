/*
 * Turns this object's renderer on while the assigned car's brake input is above zero and off
 * otherwise, checking every frame.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class BrakeLight : MonoBehaviour
    {
        public CarController car;

        private Renderer m_Renderer;


        private void Start()
        {
            m_Renderer = GetComponent<Renderer>();
        }


        private void Update()
        {
                m_Renderer.enabled = car.BrakeInput > 0f;
        }
    }
}
