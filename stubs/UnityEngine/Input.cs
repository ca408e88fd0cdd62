// Stand-in for Unity's engine: Input, Touch, TouchPhase, KeyCode. The host sets what the player does:
//   Input.mousePosition = v;
//   Input.PressMouse(b)    GetMouseButtonDown(b) during the next frame only; GetMouseButton(b) until released
//   Input.ReleaseMouse(b)  GetMouseButtonUp(b) during the next frame only
//   Input.SetTouches(...)  the touches (kept until set again; none by default)
//   Input.PressKey(k)      GetKeyDown(k) during the next frame only
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], nextDown = new bool[3], nextUp = new bool[3];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// Host side.
		public static void PressMouse(int button) { held[button] = true; nextDown[button] = true; }
		public static void ReleaseMouse(int button) { held[button] = false; nextUp[button] = true; }
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static void SetTouches(params Touch[] list) { touches = list ?? new Touch[0]; }

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = nextDown[i]; up[i] = nextUp[i]; nextDown[i] = nextUp[i] = false; }
			keysDown.Clear();
			keysDown.UnionWith(nextKeys);
			nextKeys.Clear();
		}
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = false;
			keysDown.Clear();
		}
		internal static void Clear()
		{
			EndFrame();
			for (int i = 0; i < 3; i++) held[i] = nextDown[i] = nextUp[i] = false;
			nextKeys.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}
}
