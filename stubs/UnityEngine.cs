// A plain stand-in for the Unity engine: only the members that the scripts, example and tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Starts inactive and takes a parent transform, unlike Unity, where a new GameObject is active
    /// and the second argument lists component types.
    /// </summary>
    public class GameObject
    {
        internal static List<GameObject> All = new();
        internal List<Component> components = new();
        private bool started;
        public string name;
        public Transform transform;
        public bool activeSelf { get; private set; }

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            parent?.children.Add(transform);
            All.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.SendMessage("Awake");
            return component;
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value && !activeSelf)
            {
                activeSelf = true;
                Send("OnEnable");
                if (!started)
                    Send("Start");
                started = true;
            }
            activeSelf = value;
        }

        internal void Send(string message) => components.ForEach(component => component.SendMessage(message));
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls only this component's method and silently skips a missing one, whereas Unity's
        /// SendMessage reaches every script on the GameObject and logs an error if none has it.
        /// </summary>
        public void SendMessage(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        internal List<Transform> children = new();
        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Time.Invoked.Add((Time.time + time, this, methodName));
    }

    public static class Time
    {
        public static float time;
        internal static List<(float Due, MonoBehaviour Target, string Method)> Invoked = new();

        public static void Frames(int count)
        {
            for (; count > 0; count--)
            {
                time += 0.5f;
                // Disabled behaviours still get Update here, unlike Unity.
                GameObject.All.Where(g => g.activeSelf).ToList().ForEach(g => g.Send("Update"));
                foreach (var call in Invoked.Where(c => c.Due <= time).ToList())
                {
                    Invoked.Remove(call);
                    call.Target.SendMessage(call.Method);
                }
            }
        }
    }

    public class Sprite
    {
        public string name;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color clear => new Color();
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public static class Random
    {
        private static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new() { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public Action onClick;

        public void Click()
        {
            if (enabled)
                onClick();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        private static Scene active;

        public static void LoadScene(string sceneName)
        {
            GameObject.All.Clear();
            Time.Invoked.Clear();
            active = new Scene(sceneName);
        }

        public static Scene GetActiveScene() => active;
    }
}
