// A plain stand-in for the Unity engine: the objects, components and transforms that the game's
// scripts use, with Unity's behaviour where the scripts rely on it.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The first live one in the loaded scene, in creation order, else null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in Host.live.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is T match)
                    {
                        found.Add(match);
                    }
                }
            }
            return found.ToArray();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = original.Copy(parent);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            // Awake runs while the copy is made, before the caller gets it.
            foreach (MonoBehaviour script in copy.GetComponentsInChildren<MonoBehaviour>())
            {
                script.Call("Awake");
            }
            return copy;
        }

        /// <summary>
        /// The object and its children are gone at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            foreach (Transform part in ((GameObject)obj).GetComponentsInChildren<Transform>())
            {
                Host.destroyed.Add(part.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.live.Add(this);
        }

        /// <summary>
        /// A Transform added (such as a RectTransform for a UI object) takes the place of the old one.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform placed)
            {
                components.Remove(transform);
                transform = placed;
                components.Insert(0, placed);
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default;
        }

        /// <summary>
        /// The object itself first, then its children depth-first, disabled components included.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default;
        }

        void Collect<T>(List<T> found)
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag };
            copy.components.Clear();
            foreach (Component component in components)
            {
                copy.components.Add(component.Clone(copy));
            }
            copy.transform = (Transform)copy.components[0];
            copy.transform.parent = parent;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        /// <summary>
        /// A copy with every field value, as Instantiate makes it.
        /// </summary>
        internal virtual Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// That method of the script (private, no arguments) runs once after so many seconds of game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.Schedule(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Host.Cancel(this, methodName);
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        Vector3 place;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Moving a transform moves its children along.
        /// </summary>
        public Vector3 position
        {
            get { return place; }
            set { Shift(new Vector3(value.x - place.x, value.y - place.y, value.z - place.z)); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        void Shift(Vector3 offset)
        {
            place += offset;
            foreach (Transform child in children)
            {
                child.Shift(offset);
            }
        }

        internal override Component Clone(GameObject owner)
        {
            Transform copy = (Transform)base.Clone(owner);
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    /// <summary>
    /// A UI object's transform; positions and sizes are in screen pixels.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
