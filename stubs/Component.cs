// Stands in for Unity's component and asset base classes: only the members the game's scripts and
// the console host call.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SerializeFieldAttribute : System.Attribute
    {
    }

    public class CreateAssetMenuAttribute : System.Attribute
    {
        public string menuName { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
