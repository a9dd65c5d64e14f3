// Stand-in for the Android device behind Unity's Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable).
// No Java runs here: each constructor and call prints its Java class or object, method and arguments, and answers
// with an object standing for the result.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		// Android's values of the int fields the scripts read.
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> { ["LENGTH_SHORT"] = 0, ["LENGTH_LONG"] = 1 };
		string id;

		protected AndroidJavaObject() { }
		public AndroidJavaObject(string className, params object[] args) => Named($"{className}({string.Join(", ", args)})", "new");

		protected AndroidJavaObject Named(string name, string what)
		{
			id = name;
			if (what != null) Console.WriteLine($"Android: {what} {id}");
			return this;
		}

		public void Call(string methodName, params object[] args) => Call<AndroidJavaObject>(methodName, args);

		public T Call<T>(string methodName, params object[] args)
		{
			var result = new AndroidJavaObject().Named($"{id}.{methodName}({string.Join(", ", args)})", "call");
			if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
			return (T)(object)result;
		}

		public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);

		public T GetStatic<T>(string fieldName) =>
			typeof(T) == typeof(int) ? (T)(object)ints[fieldName] : (T)(object)new AndroidJavaObject().Named($"{id}.{fieldName}", null);

		public override string ToString() => id;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) => Named(className, "class");
	}
}
