// Stand-in for Unity's built-in components and assets: they keep the values set on them and draw nothing;
// Animator keeps its parameters, AudioSource records what it played, CharacterController moves its transform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioBehaviour : Behaviour { }
    public class AudioListener : AudioBehaviour { }

    public class AudioSource : AudioBehaviour
    {
        public readonly List<string> played = new List<string>();
        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public void Play() => played.Add(clip?.name);
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip?.name);
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
        public int renders;
        public void Render() => renders++;
        /// <summary>
        /// Only offsets the position by the camera's pose. Unity projects screen pixel coordinates
        /// through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * position;
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class Terrain : Behaviour
    {
        public float detailObjectDensity { get; set; } = 1f;
        public float detailObjectDistance { get; set; } = 80f;
        public float treeBillboardDistance { get; set; } = 50f;
        public float treeCrossFadeLength { get; set; } = 5f;
        public float treeDistance { get; set; } = 5000f;
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        /// <summary>
        /// Adds the force straight to velocity whatever the mode and mass. Unity scales it by mass
        /// and time step for ForceMode.Force.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public enum CollisionFlags { None, Sides, Above, Below }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Moves the full distance through everything and reports no collision. Unity's
        /// CharacterController stops at colliders and returns the sides it hit.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            return CollisionFlags.None;
        }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public Transform transform => collider.transform;
    }
}
