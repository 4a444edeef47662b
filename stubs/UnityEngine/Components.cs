// Stand-in for Unity's engine: cameras, animation, audio, 2D physics data (no simulation: the host
// delivers contacts), textures, the downloader, UI and events.
using System.Buffers.Binary;
using UnityEngine.Events;

namespace UnityEngine
{
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, whereas Unity adds the required component along with the
        /// script.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f, aspect = 16f / 9f;
        /// <summary>
        /// Returns the first camera found on any object, with no check for the MainCamera tag or
        /// for being enabled, unlike Unity.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Animator : Behaviour
    {
        public string state;
        /// <summary>
        /// Only records the state name: no clip plays and no animation events fire, as they would
        /// in Unity.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        internal Vector2 extent = new Vector2(1f, 1f);
        public Bounds bounds => new Bounds(transform.position, extent);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get => extent; set => extent = value; }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get => extent.x / 2f; set => extent = new Vector2(value * 2f, value * 2f); }
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    // Built by the host for each contact: collider, gameObject and transform are the other object's.
    public class Collision2D
    {
        public bool enabled = true;
        public Collider2D collider;
        public ContactPoint2D[] contacts;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    // Reads the PNG that a file URL or path names at once, so it is done when first yielded.
    public class WWW : IDisposable
    {
        public readonly Texture2D texture;

        public WWW(string url)
        {
            byte[] png = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url);
            texture = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}
