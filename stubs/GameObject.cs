// Stands in for Unity's GameObject: only the members the game's scripts and the console host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>
        /// The objects of the loaded scene, in the order they were made; prefabs stay out of it.
        /// </summary>
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();

        readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, bool isPrefab = false)
        {
            this.name = name;
            if (!isPrefab)
            {
                sceneObjects.Add(this);
            }
        }

        /// <summary>
        /// The first live, shown object of the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return sceneObjects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return AddComponent(new T());
        }

        internal T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }
}
