// Stand-in of Unity's objects and components (UnityEngine), written for Run Deer Run: not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object o)
        {
            // Destroy takes effect at once here, flagging the object and its components, whereas
            // Unity destroys at the end of the current frame.
            o.destroyed = true;
            if (o is GameObject g) g.components.ForEach(c => c.destroyed = true);
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        // The first component of that type on a live, shown object.
        public static Object FindObjectOfType(Type type)
        {
            foreach (var g in Engine.objects)
                if (g && g.active && g.GetComponent(type) is Component c) return c;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.name = name;
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(c => !c.destroyed && type.IsInstanceOfType(c));

        public void SetActive(bool value)
        {
            if (active != value) Engine.Show(name + (value ? " shown" : " hidden"));
            active = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));

        public void StartCoroutine(string methodName) => Engine.Step(this, (IEnumerator)Engine.Call(this, methodName));
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            // Only the parent's position is added here, whereas Unity's Transform also applies the
            // parent's rotation and scale.
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
