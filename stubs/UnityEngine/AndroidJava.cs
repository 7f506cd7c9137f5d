// Stand-in for the Unity engine's Android bridge: AndroidJavaObject/AndroidJavaClass record each call made to the phone side, and a call that returns a value gets one made from its arguments.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();

        private readonly string mClassName;

        public AndroidJavaObject(string className)
        {
            mClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        /// <summary>
        /// Unlike Unity, which returns the Java method's result, this stub returns whether any
        /// arguments were passed when T is bool, and otherwise the recorded call text.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            string text = Record(methodName, args);
            if (typeof(T) == typeof(bool))
            {
                return (T)(object)(args.Length > 0);
            }
            return (T)(object)text;
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)Activator.CreateInstance(typeof(T), mClassName + "." + fieldName);
        }

        private string Record(string methodName, object[] args)
        {
            string text = methodName + "(" + string.Join(", ", args) + ")";
            lock (calls)
            {
                calls.Add(text);
            }
            return text;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public static class AndroidJNIHelper
    {
        public static bool debug { get; set; }
    }
}
