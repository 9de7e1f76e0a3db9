// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name) => objects[name] = this;

        /// <summary>
        /// An unknown name throws KeyNotFoundException here, whereas Unity's Find returns null.
        /// </summary>
        public static GameObject Find(string name) => objects[name];

        public static void DontDestroyOnLoad(GameObject target)
        {
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in components)
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, new[] { value });
            }
        }
    }
}
