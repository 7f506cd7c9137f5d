// Stand-in for the Unity engine: Component, Transform (parent, children, local position, rotation and scale), Behaviour, Camera (Camera.main is the one on "Main Camera"), MonoBehaviour with coroutines, Collider and BoxCollider.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal override void OnDestroyed()
        {
            if (gameObject != null)
            {
                gameObject.components.Remove(this);
            }
            base.OnDestroyed();
        }
    }

    public class Transform : Component
    {
        private Transform mParent;
        private readonly List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = Quaternion.Euler(localRotation.eulerAngles.x + axis.x * angle, localRotation.eulerAngles.y + axis.y * angle, localRotation.eulerAngles.z + axis.z * angle);
        }

        public Transform parent
        {
            get { return mParent; }
            // Local position, rotation and scale stay as they are in this stub, unlike Unity,
            // where setting parent keeps the world position and changes the local values.
            set
            {
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                else
                {
                    Engine.roots.Remove(gameObject);
                }
                mParent = value;
                if (mParent != null)
                {
                    mParent.mChildren.Add(this);
                }
                else
                {
                    Engine.roots.Add(gameObject);
                }
            }
        }

        public Transform root
        {
            get { return mParent == null ? this : mParent.root; }
        }

        public int childCount
        {
            get { return mChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // The camera is found by object name here, unlike Unity, which picks the enabled
                // camera tagged MainCamera.
                GameObject go = GameObject.Find("Main Camera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Engine.StartCoroutine(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;
    }
}
