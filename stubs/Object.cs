// Stands in for Unity's UnityEngine.Object: only the members the game's scripts and the console host call.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object with each of its components and their field values into the scene, at
        /// that position and rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in original.GetComponents<Component>())
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(copy, field.GetValue(component));
                    }
                }
                clone.AddComponent(copy);
            }
            return clone;
        }

        /// <summary>
        /// Takes the object out of the scene; destroying it again does nothing.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            GameObject.sceneObjects.Remove(obj);
        }
    }
}
