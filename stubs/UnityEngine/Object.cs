// Stand-in for the Unity engine: UnityEngine.Object, its name, DontDestroyOnLoad (no scene is ever unloaded), Destroy/DestroyImmediate and the destroyed-equals-null test.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.DestroyLater(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void Destroy(Object obj, float delay)
        {
            if (obj != null)
            {
                Engine.DestroyLater(obj, delay);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
            {
                obj.OnDestroyed();
            }
        }

        internal virtual void OnDestroyed()
        {
            destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
