// Stand-in for Unity's Java bridge, and through it for the device and the native ad SDK: every call
// is recorded and logged and returns the default value; the native side's callbacks are made with
// AndroidJavaProxy.Invoke.
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<(string className, bool isStatic, string method, object[] args)> calls = new();
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        T Record<T>(bool isStatic, string method, object[] args)
        {
            calls.Add((className, isStatic, method, args));
            Debug.Log("Java " + className + "." + method + "(" + string.Join(", ", args) + ")");
            return default;
        }

        public void CallStatic(string methodName, params object[] args) => Record<object>(true, methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Record<T>(true, methodName, args);

        // The activity gives the application's identifier as its package name.
        public T Call<T>(string methodName, params object[] args)
        {
            T result = Record<T>(false, methodName, args);
            return methodName == "getPackageName" ? (T)(object)Application.identifier : result;
        }

        // UnityPlayer.currentActivity is the activity.
        public T GetStatic<T>(string fieldName) =>
            fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject("android.app.Activity") : default;

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        // The native side calls back here: the proxy's method of that name runs.
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
            return null;
        }
    }
}
