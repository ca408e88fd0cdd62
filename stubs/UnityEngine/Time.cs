// Stand-in for Unity's engine: Time and Debug (log to standard output).
using System;

namespace UnityEngine
{
	/// <summary>
	/// deltaTime returns _deltaTime as stored, not multiplied by timeScale as Unity's is; the
	/// timeScale setter only stores the value.
	/// </summary>
	public static class Time
	{
		internal static float _deltaTime = 1f / 60f;
		internal static float _timeScale = 1f;
		public static float deltaTime { get { return _deltaTime; } }
		public static float time { get { return (float)PlayerLoop.time; } }
		public static float timeScale
		{
			get { return _timeScale; }
			set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative"); _timeScale = value; }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogError(object message)
		{
			string s = Text(message);
			PlayerLoop.Errors.Add(s);
			Console.Out.WriteLine("Error: " + s);
		}
		public static void LogException(Exception exception)
		{
			// The stack without the reflection frames of the loop's own call.
			string stack = string.Join("\n", Array.FindAll((exception.StackTrace ?? "").Split('\n'),
				l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_")));
			LogError(exception.GetType().Name + ": " + exception.Message + "\n" + stack.TrimEnd());
		}
		static string Text(object m) { return m == null ? "Null" : m.ToString(); }
	}
}
