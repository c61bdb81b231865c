// Stand-in for the waypoint mover SWS.splineMove: moving along the path is the engine's part; it keeps
// whether the movement is paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool isPaused { get; private set; }

        /// <summary>The game pauses with 0 seconds: until Resume.</summary>
        public void Pause(float seconds)
        {
            isPaused = true;
        }

        public void Resume()
        {
            isPaused = false;
        }
    }
}
