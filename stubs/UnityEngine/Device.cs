// Stand-in for the phone's side of Unity: PlayerPrefs (in memory for the run), Input (as the host sets it for
// the frame), Screen, Handheld, GUITexture and NavMeshAgent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static IEnumerable<KeyValuePair<string, int>> saved => ints;
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { A, Z, Space, Escape, LeftArrow, RightArrow }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<Touch> fingers = new List<Touch>();
		static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static Touch[] touches => fingers.ToArray();
		public static int touchCount => fingers.Count;
		public static Touch GetTouch(int index) => fingers[index];
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		/// <summary>Host: presses or releases a key; the change shows in the next frame.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		/// <summary>Host: a finger begins, moves or ends at a screen pixel.</summary>
		public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			int i = fingers.FindIndex(t => t.fingerId == fingerId);
			Touch touch = new Touch { fingerId = fingerId, position = position, phase = phase };
			if (i < 0) fingers.Add(touch);
			else fingers[i] = touch;
		}

		/// <summary>Host: the left button goes down or up at a screen pixel.</summary>
		public static void SetMouse(bool pressed, Vector3 position)
		{
			mousePosition = position;
			mouseDown = pressed && !mouseHeld;
			mouseUp = !pressed && mouseHeld;
			mouseHeld = pressed;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDown = mouseUp = false;
			fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < fingers.Count; i++)
				fingers[i] = new Touch { fingerId = fingers[i].fingerId, position = fingers[i].position, phase = TouchPhase.Stationary };
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static int sleepTimeout;
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("vibrate");
	}

	/// <summary>Hit inside its pixel rectangle, placed at the transform's viewport position.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x, bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
		}
	}

	/// <summary>Moves its object straight toward the destination at its speed while enabled.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		public float speed = 3.5f, stoppingDistance;
		public bool hasPath { get; private set; }
		public bool pathPending => false;
		public Vector3 velocity { get; private set; }
		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, target) : 0;

		public Vector3 destination
		{
			get => target;
			set { target = value; hasPath = true; }
		}

		internal void Step()
		{
			if (!enabled || !hasPath) return;
			Vector3 way = target - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step)
			{
				transform.position = target;
				hasPath = false;
				velocity = Vector3.zero;
				return;
			}
			velocity = way.normalized * speed;
			transform.position += way.normalized * step;
		}
	}
}
