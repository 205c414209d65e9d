// Stand-in for the Unity engine (not Unity's code): the orthographic camera on a fixed 1280x800
// screen, input state that the host sets, and plain renderers and animators that only keep what the
// scripts set, and audio that plays nothing. No rendering, sound or animation clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public const int pixelWidth = 1280, pixelHeight = 800;
		public float orthographicSize = 5;
		public float aspect => (float)pixelWidth / pixelHeight;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / pixelWidth * 2 - 1) * orthographicSize * aspect,
				eye.y + (position.y / pixelHeight * 2 - 1) * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / (orthographicSize * aspect) + 1) * pixelWidth / 2,
				((position.y - eye.y) / orthographicSize + 1) * pixelHeight / 2, position.z - eye.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, heldLastFrame;
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldLastFrame;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>The host's side: mouse button 0 and the pointer, in screen pixels.</summary>
		public static void SetMouse(bool down, Vector3 position)
		{
			held = down;
			mousePosition = position;
		}

		/// <summary>The host's side: the touches of this frame.</summary>
		public static void SetTouches(params Touch[] current) => touches = current;

		internal static void EndFrame() => heldLastFrame = held;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime => 0;
		public bool IsName(string name) => false;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
	}

	public class Canvas : Behaviour { }

	public class RectTransform : Transform { }
}
