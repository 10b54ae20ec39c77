// Stand-in for Unity's value types and built-in components (Vector3, Quaternion, Color, Collider,
// Collision, Rigidbody, AudioSource, ParticleSystem, WaitForSeconds) and for UnityEngine.UI's Text,
// Button and Image: only the members that the game's scripts and the player call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>Rotates z degrees about z, then x about x, then y about y, as Unity does.</summary>
        public static Quaternion Euler(Vector3 euler) => Axis(0, 1, 0, euler.y) * Axis(1, 0, 0, euler.x) * Axis(0, 0, 1, euler.z);

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>Coroutines that yield it resume once that much scaled time has passed.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays no sound: Play marks it playing; a one-shot leaves isPlaying as it is.</summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>The player wires onClick to the handler that the scene gives the button.</summary>
    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;
    }

    /// <summary>CrossFadeAlpha moves an alpha of the image's own, apart from its color's, to the target.</summary>
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        float from = 1, to = 1, start, duration;
        bool unscaled;

        float Now => unscaled ? Time.unscaledTime : Time.time;

        public float alpha => duration <= 0 ? to : from + (to - from) * Math.Min(1, (Now - start) / duration);

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            from = this.alpha;
            to = alpha;
            unscaled = ignoreTimeScale;
            start = Now;
            this.duration = duration;
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>The scripts import this namespace and call nothing in it; their ads go through AdManagerNew.</summary>
    static class Advertisement
    {
    }
}
