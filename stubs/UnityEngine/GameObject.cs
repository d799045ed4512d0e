// Stand-in for the Unity engine: objects, components and the messages that play a frame.
// Nothing runs by itself; the example and the tests send Update and OnPostRender.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_lastInstanceID = 0;
        readonly int m_instanceID = ++s_lastInstanceID;

        public int GetInstanceID()
        {
            return m_instanceID;
        }

        /// <summary>
        /// Unity destroys at the frame's end, also removes a Component, and makes the object
        /// compare equal to null; this stub at once deactivates a GameObject and clears its
        /// components, ignoring anything else.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if(gameObject != null)
            {
                gameObject.SetActive(false);
                gameObject.m_components.Clear();
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();

        public string name;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach(Component component in m_components)
            {
                T found = component as T;
                if(found != null)
                    return found;
            }
            return null;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the method of that name, public or private, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // Unity logs an error when no component has the method; this stub does nothing.
            foreach(Component component in m_components.ToArray())
                Call(component, methodName);
        }

        static void Call(Component component, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for(Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
                if(method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Position and rotation in the world; there is no parent hierarchy.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position = Vector3.zero;
        public Quaternion rotation = Quaternion.identity;
    }

    public class MonoBehaviour : Component
    {
    }
}
