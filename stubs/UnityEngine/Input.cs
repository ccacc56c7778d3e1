// Stand-in for the Unity engine's Input: pointer, touches and keys, as the host set them for the current frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static Vector2 pointer;
		internal static bool held;
		static bool wasHeld, down, up;
		internal static Touch[] touchList = new Touch[0];
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition => new Vector3(pointer.x, pointer.y, 0f);
		/// <summary>
		/// Buttons other than 0 always read false here, unlike Unity, which also reports the right
		/// and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static int touchCount => touchList.Length;
		public static Touch GetTouch(int index) => touchList[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		internal static void BeginFrame()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			keysDown.Clear();
			keysDown.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame()
		{
			wasHeld = held;
			down = up = false;
			keysDown.Clear();
		}

		internal static void Reset()
		{
			pointer = Vector2.zero;
			held = wasHeld = down = up = false;
			touchList = new Touch[0];
			pressed.Clear();
			keysDown.Clear();
		}
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// Stationary and Canceled are missing here, unlike Unity, so Ended is 2 rather than 3.
	/// </summary>
	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode
	{
		None = 0,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}
}
