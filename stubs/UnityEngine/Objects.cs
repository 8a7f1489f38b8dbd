// A plain stand-in for the Unity engine, not the engine: the scene's objects and their components. The scene is
// one list of live objects; nothing draws them, and no body moves unless a script or the host moves it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Takes the object out of the scene when the frame ends.</summary>
        public static void Destroy(Object obj) => GameObject.destroyed.Add(obj as GameObject);

        /// <summary>The end of a frame, which the host calls: destroyed objects leave the scene.</summary>
        public static void EndFrame()
        {
            GameObject.scene.RemoveAll(GameObject.destroyed.Contains);
            GameObject.destroyed.Clear();
        }

        /// <summary>The scene's live objects of type T, game objects and components alike, in the order they were made.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.SelectMany(gameObject => gameObject.components.Prepend<Object>(gameObject)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>(), destroyed = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        /// <summary>Turns the object so that its forward (0, 0, 1) points at the target, with world up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 toward = target.position - position;
            rotation = Quaternion.Euler(-MathF.Asin(toward.y / toward.magnitude) * 180 / MathF.PI,
                MathF.Atan2(toward.x, toward.z) * 180 / MathF.PI, 0);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        /// <summary>A force over one fixed step of 0.02 s on a mass of 1, along the line from the explosion to the
        /// body, falling off linearly to 0 at the radius; a negative force pulls inward.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > 0 && distance < explosionRadius)
            {
                velocity += away * (explosionForce * (1 - distance / explosionRadius) * 0.02f / distance);
            }
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Canvas : Behaviour
    {
    }
}
