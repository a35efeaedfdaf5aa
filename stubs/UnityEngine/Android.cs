// Stand-in for the Unity engine (UnityEngine): Android Java calls. There is no Java side: calls are logged and return defaults.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Log("new", args); }

		void Log(string member, object[] args)
			=> Console.WriteLine("[engine] java " + className + "." + member + "(" + string.Join(", ", args ?? new object[0]) + ")");

		static T Result<T>()
		{
			// A Java object result is a new stand-in object; other results are defaults.
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default;
		}

		public void Call(string methodName, params object[] args) => Log(methodName, args);
		public T Call<T>(string methodName, params object[] args) { Log(methodName, args); return Result<T>(); }
		public void CallStatic(string methodName, params object[] args) => Log(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return Result<T>(); }
		public T GetStatic<T>(string fieldName) { Log(fieldName, null); return Result<T>(); }
		public void Dispose() { }
		public override string ToString() => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public delegate void AndroidJavaRunnable();
}
