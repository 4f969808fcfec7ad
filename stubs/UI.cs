// A plain stand-in for the Unity engine: the UI parts that the game's scripts use.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public bool interactable = true;
        public Action onValueChanged;

        /// <summary>
        /// Kept between 0 and 1; a new value calls the change handler, as Unity's does.
        /// </summary>
        public float value
        {
            get { return current; }
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged?.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// The click handler is wired by the scene, as Unity's inspector does.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public Action onClick;
    }
}
