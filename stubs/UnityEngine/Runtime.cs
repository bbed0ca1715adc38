// Stand-in for the Unity engine: time, mouse input, cursor, log, coroutine waits and attributes.
using System;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Input {
		internal static bool buttonDown;
		internal static bool buttonUp;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// True only in the frame in which the host presses the left button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && buttonDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && buttonUp;
		}
	}

	public enum CursorMode {
		Auto
	}

	public static class Cursor {
		internal static Texture2D texture;

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) {
			Cursor.texture = texture;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}
}
