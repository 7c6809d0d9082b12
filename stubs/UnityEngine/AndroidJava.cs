// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass / AndroidJavaObject): the class
// "com.unity3d.player.UnityPlayer" hands out the stand-in activity (stubs/Android) as
// "currentActivity", and calls on it go to the activity's methods of the same name.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal object target;
        internal AndroidJavaObject(object target) { this.target = target; }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

        object Invoke(string methodName, object[] args)
        {
            args = args ?? new object[0];
            MethodInfo m = target.GetType().GetMethod(methodName);
            // A method that is missing or has another parameter count throws
            // MissingMethodException in this stub, where Unity throws AndroidJavaException.
            if (m == null || m.GetParameters().Length != args.Length)
                throw new MissingMethodException("AndroidJavaException: java.lang.NoSuchMethodError: " + methodName);
            return m.Invoke(target, args);
        }

        /// <summary>
        /// Dispose does nothing in this stub, unlike Unity, where it frees the Java object
        /// reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) : base(null) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject(Android.Activity.current);
            throw new MissingFieldException("AndroidJavaException: no static field " + className + "." + fieldName);
        }
    }
}
