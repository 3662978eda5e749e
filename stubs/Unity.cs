// Stand-in for the Unity engine: a scene of objects, their components and transforms, and colours.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color) => Channel(color.r) + Channel(color.g) + Channel(color.b);

        private static string Channel(float value) => ((int)Math.Round(value * 255)).ToString("X2");
    }

    public class Object
    {
        protected static readonly List<GameObject> Scene = new List<GameObject>();

        public static T FindObjectOfType<T>() where T : Object =>
            Scene.SelectMany(gameObject => gameObject.Components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.Add(this);
        }

        public string name { get; }
        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }

        // The object's own components of the type, then those of every object below it.
        public T[] GetComponentsInChildren<T>() =>
            Components.OfType<T>().Concat(transform.Children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponentInChildren<T>() => gameObject.GetComponentsInChildren<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// In this stub the child is only added to the new parent's list and stays listed under its
        /// old parent, whereas Unity moves it.
        /// </summary>
        public void SetParent(Transform parent) => parent.Children.Add(this);

        public Transform FindChild(string name) => Children.FirstOrDefault(child => child.gameObject.name == name);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Color color;
    }
}
