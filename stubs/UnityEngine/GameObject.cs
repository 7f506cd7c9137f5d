// Stand-in for the Unity engine: GameObject, its components, active state, Find and SendMessage by method name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool mActive = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
            Engine.roots.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return mActive; }
        }

        public bool activeInHierarchy
        {
            get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            mActive = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && activeInHierarchy)
            {
                Engine.Awake(mb);
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                T t = c as T;
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            T t = GetComponent<T>();
            for (int i = 0; t == null && i < transform.childCount; i++)
            {
                t = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return t;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                {
                    Engine.Call(mb, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.roots.ToArray())
            {
                GameObject found = root.FindInTree(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private GameObject FindInTree(string name)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            if (this.name == name)
            {
                return this;
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject found = transform.GetChild(i).gameObject.FindInTree(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal override void OnDestroyed()
        {
            while (transform.childCount > 0)
            {
                transform.GetChild(transform.childCount - 1).gameObject.OnDestroyed();
            }
            transform.parent = null;
            Engine.roots.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            components.Clear();
            base.OnDestroyed();
        }
    }
}
