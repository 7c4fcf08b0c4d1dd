// Stand-in for the Unity engine (UnityEngine): the Java side of an Android device. A plain stand-in:
// every call is recorded in AndroidJavaObject.calls and answers the default of its return type.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made on the Java side: class, method and arguments, in order.</summary>
        public static readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("<init>", args); }

        protected void Record(string method, object[] args) { calls.Add(new KeyValuePair<string, object[]>(className + "." + method, args)); }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Default<T>(); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Default<T>(); }
        public T Get<T>(string fieldName) { Record(fieldName, new object[0]); return Default<T>(); }
        public T GetStatic<T>(string fieldName) { Record(fieldName, new object[0]); return Default<T>(); }
        public void SetStatic<T>(string fieldName, T value) { Record(fieldName, new object[] { value }); }

        static T Default<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
