// Stand-in for the Java side of the plugins (Unity's Android bridge): no Java runs here. Each call is
// written to standard output as Class.method(arguments); Call<T> answers default(T), so nobody is ever
// signed in and no purchase is ever paid. A result reaches the game only as Java would send it, a
// message to the named GameObject.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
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

        /// <summary>The Java objects that the plugins ask for: an object of this class.</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
