/*
 * Shows the renderer only while the car's brake input is positive.
 */
using UnityEngine;

public class BrakeLight : MonoBehaviour
{
        public CarController car;

        private void Update()
        {
                renderer.enabled = car.BrakeInput > 0;
        }
}
