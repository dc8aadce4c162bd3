// Stand-in for the engine: objects, components and the scene they live in. Only what the
// scripts and the example call is here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies a prefab into the scene at the given place, components and their fields included,
        /// and wakes each copied behaviour.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject prefab = (GameObject)original;
            GameObject copy = new GameObject(prefab.name);
            copy.tag = prefab.tag;
            copy.components.Clear();
            foreach (Component component in prefab.components)
            {
                copy.Attach(component.Copy());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in copy.components)
            {
                Scene.Send(component, "Awake");
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Removes the object at once, where Unity waits for the end of the frame; a component
            // fails the cast here instead of being destroyed alone.
            Scene.objects.Remove((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Scene.objects)
            {
                // Only each object's first matching component is found, where Unity returns all.
                T component = go.GetComponent<T>();
                if (component != null)
                {
                    found.Add(component);
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        /// <summary>
        /// A scene object takes part in the frame loop. A prefab (inScene false) only serves as the
        /// original for Instantiate: it is never woken, updated or found.
        /// </summary>
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            Attach(new Transform());
            if (inScene)
            {
                Scene.objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (Scene.objects.Contains(this))
            {
                Scene.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return component as T;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            return Scene.objects.Find(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null in this stub, unlike Unity, which throws.
            return Scene.objects.Find(go => go.tag == tag);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
    }
}
