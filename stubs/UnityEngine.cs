// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, TMPro), the host that loads these
// scripts: only the members the project calls. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class ScriptableObject { }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class MonoBehaviour : Component { }

    public class CanvasGroup : Component { }

    public class GameObject
    {
        private readonly List<Component> _components = new();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => _components.OfType<T>().ToArray();

        /// <summary>Calls the named method on every component, as Unity does with "Awake".</summary>
        public void SendMessage(string p_methodName)
        {
            foreach (var component in _components)
                component.GetType().GetMethod(p_methodName, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    /// <summary>Does what Unity does when it fills a [SerializeField] field from an asset.</summary>
    public static class Serialized
    {
        public static T With<T>(this T p_target, string p_field, object p_value)
        {
            p_target.GetType().GetField(p_field, BindingFlags.Instance | BindingFlags.Public |
                BindingFlags.NonPublic)!.SetValue(p_target, p_value);
            return p_target;
        }
    }

    public static class Mathf
    {
        // Math.Round rounds halves to even, as Unity does.
        public static int RoundToInt(float p_value) => (int)Math.Round(p_value);
        public static int FloorToInt(float p_value) => (int)Math.Floor(p_value);
        public static float Max(float p_a, float p_b) => Math.Max(p_a, p_b);
        public static float Clamp01(float p_value) => Math.Clamp(p_value, 0f, 1f);
    }

    public class SerializeField : Attribute { }
    public class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent(Type p_type) : Attribute { }
    public class HeaderAttribute(string p_header) : Attribute { }
    public class MinAttribute(float p_min) : Attribute { }
    public class RangeAttribute(float p_min, float p_max) : Attribute { }
    public class CreateAssetMenuAttribute : Attribute { public string menuName; }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour { public float value; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour { public string text; }
    public class TextMeshProUGUI : TMP_Text { }
}
