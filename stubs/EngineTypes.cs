// Stands in for the rest of the Unity engine that the game calls (UnityEngine): vectors, time,
// screen, log, random numbers, saved settings, device tilt, the character controller, colliders,
// and the audio, particle, renderer, texture, material, text and camera components, which hold
// their values and draw nothing.
using System;
using System.Collections.Generic;
using System.Linq;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum Space
    {
        World,
        Self
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second here, where Unity reports each frame's measured time.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here, where Unity reports the real display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so every run draws the same numbers; the float Range below never returns
        /// max, where Unity's can.
        /// </summary>
        internal static System.Random generator = new System.Random(1);

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, never written to disk as Unity's are.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object value) ? (int)value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object value) ? (string)value : "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Input
    {
        /// <summary>The device's tilt, which the host sets.</summary>
        public static Vector3 acceleration;
    }

    public class CharacterController : Component
    {
        /// <summary>Moves its transform, never below the ground at y 0.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 next = transform.position + motion;
            next.y = Math.Max(next.y, 0);
            transform.position = next;
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1, volume = 1;

        public void Stop()
        {
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class TrailRenderer : Behaviour
    {
    }

    public class MeshRenderer : Behaviour
    {
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string property, Texture texture)
        {
            textures[property] = texture;
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first active object with any Camera component, where Unity wants an enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>A plain projection: 100 pixels a unit from the screen's centre, depth along z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return new Vector3(Screen.width / 2 + d.x * 100, Screen.height / 2 + d.y * 100, d.z);
        }
    }
}
