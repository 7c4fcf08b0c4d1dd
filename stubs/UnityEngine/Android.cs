// Stand-in for the Unity engine (UnityEngine): the Java side of an Android device. A plain stand-in:
// every call is recorded in AndroidJavaObject.calls and answers the default of its return type
// (an empty string for a string; a payment is never reported as made).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made on the Java side: class, method and arguments, in order.</summary>
        public static readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();
        /// <summary>What the device answers to a method, by name, where it has a fact to give (a host or test sets them);
        /// free disk space is this machine's unless set.</summary>
        public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("<init>", args); }

        protected void Record(string method, object[] args) { calls.Add(new KeyValuePair<string, object[]>(className + "." + method, args)); }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Default<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Default<T>(methodName); }
        public T Get<T>(string fieldName) { Record(fieldName, new object[0]); return Default<T>(fieldName); }
        public T GetStatic<T>(string fieldName) { Record(fieldName, new object[0]); return Default<T>(fieldName); }
        public void SetStatic<T>(string fieldName, T value) { Record(fieldName, new object[] { value }); }

        /// <summary>The default of the type; a Java object answer is named after the member it came from.</summary>
        T Default<T>(string member)
        {
            if (answers.TryGetValue(member, out object answer)) return (T)answer;
            if (member == "GetFreeDiskSpace" && typeof(T) == typeof(long)) return (T)(object)new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(Application.persistentDataPath))).AvailableFreeSpace;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + member);
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        public void Dispose() { }
    }

    /// <summary>A device location fix (no location service here: it stays at its defaults).</summary>
    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
        public float altitude { get; internal set; }
        public float horizontalAccuracy { get; internal set; }
        public float verticalAccuracy { get; internal set; }
        public double timestamp { get; internal set; }
    }

    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
