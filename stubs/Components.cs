// Stand-in for the engine's built-in components and assets that the scripts in src/ only set and
// read (rendering, colliders, light, animation, sound): they hold state and draw or play nothing.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    /// <summary>Records the state played and the trigger set last; it animates nothing.</summary>
    public class Animator : Behaviour
    {
        public string playing { get; private set; }
        public string lastTrigger { get; private set; }

        public void Play(string stateName) { playing = stateName; }

        public void SetTrigger(string name) { lastTrigger = name; }
    }

    /// <summary>Made by the host's character controller to deliver OnControllerColliderHit.</summary>
    public class ControllerColliderHit
    {
        public ControllerColliderHit(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; }
    }
}
