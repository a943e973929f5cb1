// Stand-in for Unity's MonoBehaviour (not the engine): messages by name, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);

        public void StopAllCoroutines() => EngineLoop.StopCoroutines(this);

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add((this, methodName, EngineLoop.now + time));
        }

        /// <summary>
        /// Calls the method of that name, private ones too, the most derived one; a method with one
        /// parameter gets the value. An exception is logged and the caller goes on, as in Unity.
        /// </summary>
        internal static void Send(Component target, string name, object value = null)
        {
            var method = Find(target.GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                var result = method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine && target is MonoBehaviour m)
                {
                    m.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out var found))
            {
                return found;
            }
            for (var t = type; found == null && t != null && t != typeof(Behaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
            }
            messages[(type, name)] = found;
            return found;
        }
    }
}
