// Stand-in for Unity's engine: the Android Java bridge (AndroidJavaClass, AndroidJavaObject).
// Nothing answers from the Java side: every call is recorded in AndroidJavaObject.Calls and answers
// the type's default; an object asked for gives a new recording AndroidJavaObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		// "className.member(arg, ...)" for every call and field read.
		public static readonly List<string> Calls = new List<string>();
		protected readonly string className;

		protected AndroidJavaObject(string className) { this.className = className; }

		protected void Record(string member, object[] args)
		{
			Calls.Add(className + "." + member + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], Text)) + ")");
		}
		static string Text(object a)
		{
			Array arr = a as Array;
			if (arr != null) { List<string> l = new List<string>(); foreach (object o in arr) l.Add(Text(o)); return "[" + string.Join(", ", l) + "]"; }
			return a == null ? "null" : a.ToString();
		}
		protected T Answer<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + member);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T GetStatic<T>(string fieldName) { Record(fieldName, null); return Answer<T>(fieldName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
