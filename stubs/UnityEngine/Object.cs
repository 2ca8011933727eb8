// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
// Unity is not rebuilt here: this is the plain part that the game's scripts call, written from those calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike UnityEngine.Object, no == operator is defined, so a reference to a destroyed object
    /// never compares equal to null here.
    /// </summary>
    public class Object
    {
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original);
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // This marks the root of whatever hierarchy holds the object; Unity applies it only to
            // root objects and warns for a child.
            Engine.RootOf(obj).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Engine.Attach(this, transform);
            Engine.Register(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Engine.WakeTree(this);
            }
            else if (was && !activeInHierarchy)
            {
                Engine.SleepTree(this);
            }
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Engine.Attach(this, c);
            if (activeInHierarchy && c is MonoBehaviour script)
            {
                Engine.Wake(script);
            }
            return c;
        }

        /// <summary>Calls the named method, public or private, on every script of this object.</summary>
        public void SendMessage(string methodName)
        {
            // Unity's default SendMessage logs an error when no script has the method; here
            // nothing happens then.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour script)
                {
                    Engine.Call(script, methodName);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
        }

        public T GetComponent<T>() where T : class
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (this is MonoBehaviour script)
                {
                    Engine.EnabledChanged(script);
                }
            }
        }

        internal void CopyEnabled(Behaviour from)
        {
            isEnabled = from.isEnabled;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnabled;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Unschedule(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
