// A plain stand-in for the Unity engine: the host's part of it. It holds the scene builders by
// name, the screen size, the frames of game time and the player's taps.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 0.02f;

        /// <summary>
        /// Builds a scene by name, as the engine loads it.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static string activeScene = "";
        internal static string nextScene;

        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(double due, long order, MonoBehaviour script, string method)> invokes = new List<(double, long, MonoBehaviour, string)>();
        static long frames;
        static long invokeCount;

        static double time => frames * (double)frameTime;

        public static void Resize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>
        /// A scene's object that no Find, Start or Update reaches, such as the block prefab.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            foreach (Transform part in prefab.GetComponentsInChildren<Transform>())
            {
                live.Remove(part.gameObject);
            }
        }

        internal static void Schedule(MonoBehaviour script, string method, float seconds)
        {
            invokes.Add((time + seconds, invokeCount++, script, method));
        }

        internal static void Cancel(MonoBehaviour script, string method)
        {
            invokes.RemoveAll(invoke => invoke.script == script && invoke.method == method);
        }

        public static void Frame()
        {
            frames++;
            if (nextScene != null)
            {
                // A tap that loaded the scene was made on the old one.
                Input.mouseDown = false;
                live.Clear();
                invokes.Clear();
                started.Clear();
                destroyed.Clear();
                activeScene = nextScene;
                nextScene = null;
                scenes[activeScene]();
            }
            // Objects created during this pass, such as the spawners' blocks, start in it too.
            for (int i = 0; i < live.Count; i++)
            {
                foreach (Component component in live[i].components.ToArray())
                {
                    if (component is MonoBehaviour script && started.Add(script))
                    {
                        script.Call("Start");
                    }
                }
            }
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (started.Contains(script))
                {
                    script.Call("Update");
                }
            }
            invokes.Sort();
            while (invokes.Count > 0 && invokes[0].due <= time + 0.0001)
            {
                var next = invokes[0];
                invokes.RemoveAt(0);
                next.script.Call(next.method);
                invokes.Sort();
            }
            foreach (GameObject gameObject in destroyed)
            {
                live.Remove(gameObject);
                gameObject.transform.parent = null;
                invokes.RemoveAll(invoke => invoke.script.gameObject == gameObject);
            }
            destroyed.Clear();
            Input.mouseDown = false;
        }

        public static void Wait(float seconds)
        {
            for (long i = Math.Max(1, (long)Math.Round(seconds / frameTime)); i > 0; i--)
            {
                Frame();
            }
        }

        public static GameObject Find(string name)
        {
            return live.Find(gameObject => gameObject.name == name);
        }

        /// <summary>
        /// A button whose image is enabled gets its click, and in any case the next frame sees the
        /// mouse down at the object's screen point. False when no live object has that name.
        /// </summary>
        public static bool Tap(string name)
        {
            GameObject target = Find(name);
            if (target == null)
            {
                return false;
            }
            Image image = target.GetComponent<Image>();
            if (image != null && image.enabled)
            {
                target.GetComponent<Button>()?.onClick?.Invoke();
            }
            Input.mousePosition = target.transform is RectTransform ? target.transform.position : Camera.main.WorldToScreenPoint(target.transform.position);
            Input.mouseDown = true;
            Frame();
            return true;
        }

        /// <summary>
        /// Drags the scene's slider; it moves only while it is interactable. False when the scene
        /// has no slider.
        /// </summary>
        public static bool Slide(float value)
        {
            Slider slider = Object.FindObjectOfType<Slider>();
            if (slider == null)
            {
                return false;
            }
            if (slider.interactable)
            {
                slider.value = value;
            }
            Frame();
            return true;
        }
    }
}
