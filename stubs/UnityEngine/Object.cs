// Stand-in for the Unity engine: objects, components and the scene graph, with only the members
// that the scripts in src/ and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Copies the GameObject with its children and components into the scene.</summary>
        public static GameObject Instantiate(GameObject original) => original.Copy(null);

        /// <summary>
        /// Unity delays destruction to the end of the frame, but this stub acts at once. Destroying
        /// a component here only flags it, and it stays in its GameObject's list, while Unity
        /// removes it.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go) go.Remove(true);
            o.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject go)
        {
            // This is a shallow copy, so references to other objects in the hierarchy still point
            // at the original; Unity remaps them to the clone.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class ScriptableObject : Object { }

    public class StateMachineBehaviour : ScriptableObject { }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            // As Unity's serializer does, null public lists and arrays start empty.
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(component) == null && typeof(IList).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(component, field.FieldType.IsArray
                        ? Array.CreateInstance(field.FieldType.GetElementType(), 0)
                        : Activator.CreateInstance(field.FieldType));
                }
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// A tag that is not defined just compares false here, unlike Unity, which throws.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        internal GameObject Copy(Transform parent)
        {
            // The copy keeps the original name, where Unity's Instantiate appends "(Clone)".
            var copy = new GameObject(name) { tag = tag, layer = layer };
            copy.transform.parent = parent;
            copy.transform.local = transform.local;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components)
            {
                if (component != transform) copy.components.Add(component.CopyTo(copy));
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        /// <summary>Takes the object and its children out of the scene.</summary>
        internal void Remove(bool destroy)
        {
            Engine.objects.Remove(this);
            destroyed |= destroy;
            foreach (var child in transform.children)
            {
                child.gameObject.Remove(destroy);
            }
        }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position is the parent's position plus the local offset; Unity also applies
            // the parent's rotation and scale.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Keeps the world position, as Unity's parent setter does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
    }
}
