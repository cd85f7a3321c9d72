// Stand-in for Unity's Java bridge and the game's Android activity, which shows the ads (not rebuilt):
// a static call is printed and does nothing more; the activity answers what the host set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// The activity's answers by method name, such as "getGGtype", set by the host.
        /// </summary>
        public static readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Print(methodName, args);
        }

        void Print(string methodName, object[] args)
        {
            Console.WriteLine("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>
        /// A static field comes back as an object of its own, named after the class and the field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return (T)Answers[methodName];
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
