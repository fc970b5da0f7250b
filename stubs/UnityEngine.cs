// Stand-in for the Unity engine's UnityEngine namespace: only the members the scripts in src/ call,
// plus what a host needs to build a scene, send the engine's messages and step the physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// In this stub only null reads false; Unity also reads a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        // Calls the named method, private ones included, on every component that has it, as the engine does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                // Here a name that no component has is skipped silently, whereas Unity's
                // SendMessage by default logs an error when nothing receives it.
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
        }

        public static GameObject Find(string name) => scene.Find(g => g.name == name);

        /// <summary>
        /// An undefined tag gives an empty array in this stub; Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.tag == tag).ToArray();

        public static void ClearScene() => scene.Clear();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;

        // The enabled camera on an object tagged MainCamera.
        public static Camera main => Array.Find(Array.ConvertAll(GameObject.FindGameObjectsWithTag("MainCamera"), g => g.GetComponent<Camera>()), c => c && c.enabled);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>
        /// Here the body moves at once, while Unity applies MovePosition during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 position) => this.position = position;
    }

    public static class Physics2D
    {
        // One physics step: every body moves by its velocity.
        public static void Simulate(float step)
        {
            foreach (GameObject g in GameObject.scene)
            {
                Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                if (body)
                {
                    // No gravity or collisions are applied here, unlike Unity's physics step,
                    // which also pulls down a body with the default gravity scale.
                    body.position += body.velocity * step;
                }
            }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.GetValueOrDefault(name) != 0;

        public float GetFloat(string name) => parameters.GetValueOrDefault(name);
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt(((Vector3)a - b).sqrMagnitude);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        // Steps at most maxDistanceDelta toward target, never past it.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float distance = MathF.Sqrt(gap.sqrMagnitude);
            return distance <= maxDistanceDelta ? target : current + gap * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int height = 800;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
