// Stand-in for the Unity engine's Android Java bridge. There is no Android runtime here: each call
// prints "[android] class.method" and answers the default value (null, 0, false).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_className;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
            Console.WriteLine("[android] new " + className);
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + m_className + "." + methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + m_className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("[android] " + m_className + "." + fieldName);
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
