// Stands in for the Unity engine, with only the members that are called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public enum KeyCode
    {
        Space,
        A,
        D,
        LeftArrow,
        RightArrow
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new(0f, 1f);

        public static Vector2 operator *(Vector2 vector, float scale) => new(vector.x * scale, vector.y * scale);
    }

    public class GameObject
    {
        public string tag;
        private List<Component> components = new();

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Skips silently when no component has the method, whereas Unity by default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// Changes velocity at once, as a 0.02-second step on unit mass, whereas Unity applies the
        /// force in the next physics step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new();
        private static HashSet<KeyCode> previous = new();

        public static void SetKeys(IEnumerable<KeyCode> keys)
        {
            previous = held;
            held = new(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);

        public static bool GetKeyUp(KeyCode key) => previous.Contains(key) && !held.Contains(key);

        /// <summary>
        /// Ignores the axis name and is unsmoothed, unlike Unity's GetAxis.
        /// </summary>
        public static float GetAxis(string axisName) => (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
    }
}
