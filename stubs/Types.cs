// A plain stand-in for the Unity engine: the values, assets and services that the game's scripts
// call, doing the real work where the scripts rely on it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>
    /// A named blank placeholder for the art.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A named blank placeholder for a sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Playing a clip prints one line, such as "sound: point (volume 0.5)".
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name + " (volume " + volume.ToString(CultureInfo.InvariantCulture) + ")");
        }
    }

    /// <summary>
    /// A box centred on its object; a ray along z hits it where the box holds the ray's x and y.
    /// </summary>
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// A ray from the camera along z.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The ray runs along z and hits the nearest live object with a BoxCollider that holds its x and y.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 centre = box.transform.position;
                float depth = centre.z - ray.origin.z;
                if (depth >= 0 && depth < nearest && Math.Abs(ray.origin.x - centre.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - centre.y) <= box.size.y / 2)
                {
                    nearest = depth;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    /// <summary>
    /// Orthographic: orthographicSize is half the screen height in world units.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        float unitsPerPixel => 2 * orthographicSize / Screen.height;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 world = new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, 0);
            return new Ray { origin = transform.position + world };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) / unitsPerPixel + Screen.width / 2f, (position.y - eye.y) / unitsPerPixel + Screen.height / 2f, position.z - eye.z);
        }
    }

    /// <summary>
    /// The host's tap: mouse button 0 is down in the one frame after it.
    /// </summary>
    public static class Input
    {
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    /// <summary>
    /// Kept for the whole process; an unset key reads 0, 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out object value) && value is float number ? number : 0;

        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
