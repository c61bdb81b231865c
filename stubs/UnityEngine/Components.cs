// Stand-in for the Unity engine's built-in components: they keep the state that the game's scripts set
// and read; nothing is played, drawn or simulated.

namespace UnityEngine
{
    /// <summary>The stand-in's own base of AudioSource and Animation, which play and stop alike here.</summary>
    public class PlayingBehaviour : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioSource : PlayingBehaviour
    {
    }

    public class Animation : PlayingBehaviour
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        /// <summary>The collider the wheel stands on, set by the host's part; null when off the ground.</summary>
        public Collider ground;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground };
            return ground;
        }
    }

    /// <summary>Keeps where the agent is sent; moving it is the host's part.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public Vector3 destination { get; private set; }
        public bool isStopped { get; private set; }

        /// <summary>Keeps a stopped agent stopped: only Resume undoes Stop.</summary>
        public void SetDestination(Vector3 target)
        {
            destination = target;
        }

        public void Stop()
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class Button : Behaviour
    {
    }
}
