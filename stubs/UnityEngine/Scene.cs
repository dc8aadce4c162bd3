// Stand-in for the engine's frame loop: the scene's objects, the messages sent to their
// behaviours (Awake, Start, Update) and Time.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        public static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Empties the scene, for a new one to be built.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
        }

        /// <summary>
        /// One frame: Start once before the first Update, then Update, on each enabled behaviour of
        /// the objects in the scene when the frame begins. Objects destroyed during the frame are
        /// skipped.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component component in go.components.ToArray())
                {
                    Behaviour behaviour = component as Behaviour;
                    if (behaviour == null || !behaviour.enabled || !objects.Contains(go))
                    {
                        continue;
                    }
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                    Send(behaviour, "Update");
                }
            }
        }

        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, null);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }
}
