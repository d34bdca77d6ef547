// Stand-in for the SWS waypoint-movement package: a splineMove keeps whether it is paused. Nothing moves here.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool paused { get; private set; }

        public void Pause(float seconds)
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }
    }
}
