// Stand-in for the Unity engine: only what the PageSelector module and its designer stand-in call.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null check; Unity also gives false for destroyed objects.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class Font : Object { }
    public class Sprite : Object { }
    public class Texture2D : Object { }

    public class GameObject : Object
    {
        readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            foreach (var component in _components.ToList())
                Call(component, methodName);
        }

        static void Call(Component component, string methodName) =>
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        readonly List<Transform> _children = new List<Transform>();

        /// <summary>
        /// Unity also detaches the child from its old parent; this stub only appends it to the new
        /// parent's list.
        /// </summary>
        public void SetParent(Transform parent) => parent._children.Add(this);

        public Transform Find(string name) => _children.Find(child => child.gameObject.name == name);
    }

    public record struct Color(float r, float g, float b, float a);

    public record struct Vector2(float x, float y);

    public enum FontStyle { Normal, Bold, Italic }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspector : Attribute { }
}
