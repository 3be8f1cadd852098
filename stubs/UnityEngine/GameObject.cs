// Stands in for the Unity engine so that the game's scripts run here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Looks on this object, then on its children, depth first.
        public T GetComponentInChildren<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // Finds an object by name, or by a path such as "Canvas/Panel/Image" through its parents.
        // The newest object comes first, so that a scene built anew hides an older one.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            for (int i = all.Count - 1; i >= 0; i--)
            {
                if (all[i].EndsPath(path, path.Length - 1))
                {
                    return all[i];
                }
            }
            return null;
        }

        bool EndsPath(string[] path, int last)
        {
            if (name != path[last])
            {
                return false;
            }
            Transform parent = transform.parent;
            return last == 0 || parent != null && parent.gameObject.EndsPath(path, last - 1);
        }

        // Calls the named method, public or private, on each component, as the engine calls
        // Awake, Start and Update, and as a button calls its handler.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                method?.Invoke(component, null);
            }
        }
    }
}
