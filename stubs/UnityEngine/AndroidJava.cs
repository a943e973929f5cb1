// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass (not the engine): no Java here; each call is recorded and logged and answers an empty object or the default value.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Every static call and field read, as "Class.member(args)", oldest first; cleared by EngineLoop.Reset.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        private readonly string className;

        static AndroidJavaObject()
        {
            EngineLoop.Resetting += Calls.Clear;
        }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record<object>(methodName + "(" + string.Join(", ", args) + ")");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Record<T>(methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            return Record<T>(fieldName);
        }

        private T Record<T>(string member)
        {
            string call = className + "." + member;
            Calls.Add(call);
            Debug.Log("AndroidJava " + call);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(call) : default;
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
