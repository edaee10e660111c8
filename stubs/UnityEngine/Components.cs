// A plain stand-in of the Unity engine's components: nothing is drawn or heard, and bodies only move by their velocity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera over a screen of 1280 by 720 pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor;
        /// <summary>
        /// Screen size is fixed here at 1280 by 720, unlike Unity, where pixelWidth and pixelHeight
        /// follow the camera's actual render target.
        /// </summary>
        public int pixelWidth => 1280;
        public int pixelHeight => 720;
        float WorldPerPixel => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + transform.rotation * new Vector3((p.x - pixelWidth / 2f) * WorldPerPixel, (p.y - pixelHeight / 2f) * WorldPerPixel, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(local.x / WorldPerPixel + pixelWidth / 2f, local.y / WorldPerPixel + pixelHeight / 2f, local.z);
        }
    }

    /// <summary>Keeps its settings and whether it plays; there is no sound device.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool playOnAwake = true, loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying here, unlike Unity, where it starts the clip and isPlaying
        /// turns false by itself once a non-looping clip ends; in this stub only Stop clears it.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        internal bool visible;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>A box of the given size, scaled with its object; rotation is not taken into account.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        Vector2 HalfSize
        {
            get { Vector3 scale = transform.lossyScale; return new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2); }
        }

        internal bool Contains(Vector3 point) =>
            Math.Abs(point.x - transform.position.x) <= HalfSize.x && Math.Abs(point.y - transform.position.y) <= HalfSize.y;

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) < HalfSize.x + other.HalfSize.x &&
            Math.Abs(transform.position.y - other.transform.position.y) < HalfSize.y + other.HalfSize.y;
    }

    public class ParticleSystem : Component
    {
        float velocityXMultiplier;
        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);

        /// <summary>Writes through to its system, as Unity's modules do.</summary>
        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal VelocityOverLifetimeModule(ParticleSystem system) { this.system = system; }
            public float xMultiplier { get => system.velocityXMultiplier; set => system.velocityXMultiplier = value; }
        }
    }
}
