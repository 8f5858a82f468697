// Stand-in for the engine's built-in components and assets: Camera, Animation (a clip that plays
// for its length), AudioSource, colliders, renderers with their material and texture. Nothing is
// drawn or heard; the state the game sets is kept for it to read.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public bool orthographic { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
    }

    public class Animation : Behaviour
    {
        float playEnd = -1f;

        /// <summary>How long the default clip plays, in seconds.</summary>
        public float length = 1f;

        public bool isPlaying { get { return Time.time < playEnd; } }

        public bool Play()
        {
            playEnd = Time.time + length;
            return true;
        }

        /// <summary>Every clip plays for the same length.</summary>
        public bool Play(string animation) { return Play(); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material mat;

        /// <summary>Its own material, a blank one named after the object (with a texture of that name) until one is set.</summary>
        public Material material
        {
            get { return mat ?? (mat = new Material { name = gameObject.name, mainTexture = new Texture { name = gameObject.name } }); }
            set { mat = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }
}
