// Stand-in for the Unity engine: the part of the Unity player that a host drives. It keeps the
// scene, runs frames (Start, Update, coroutines), takes the mouse and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Game time that passes in one frame, in seconds.
		/// </summary>
		public const float frameTime = 0.1f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private static int frameCount;

		internal sealed class Coroutine {
			internal readonly MonoBehaviour owner;
			internal readonly IEnumerator routine;
			internal int frame;
			internal float resumeAt;

			internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
				this.owner = owner;
				this.routine = routine;
			}
		}

		/// <summary>
		/// Empties the scene and sets time, mouse and cursor back to the start.
		/// </summary>
		public static void Reset() {
			objects.Clear();
			coroutines.Clear();
			frameCount = 0;
			Time.time = 0;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.buttonDown = Input.buttonUp = false;
			Cursor.texture = null;
		}

		/// <summary>
		/// Keeps a hierarchy out of the scene, as a prefab: never found, started or updated.
		/// </summary>
		public static GameObject Prefab(GameObject root) {
			objects.Remove(root);
			foreach (Transform child in root.transform) {
				Prefab(child.gameObject);
			}
			return root;
		}

		public static void MoveMouse(Vector3 position) {
			Input.mousePosition = position;
		}

		/// <summary>
		/// The left button goes down in the next frame.
		/// </summary>
		public static void Press() {
			Input.buttonDown = true;
		}

		public static void Release() {
			Input.buttonUp = true;
		}

		/// <summary>
		/// Starts the scripts made before this frame, updates them, then resumes due coroutines.
		/// </summary>
		public static void Frame() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects) {
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour) {
						scripts.Add((MonoBehaviour)component);
					}
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && script) {
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script) {
					Call(script, "Update");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.frame < frameCount && Time.time >= coroutine.resumeAt && coroutines.Remove(coroutine)) {
					Resume(coroutine);
				}
			}
			Input.buttonDown = Input.buttonUp = false;
			frameCount++;
			Time.time = frameCount * frameTime;
		}

		internal static void Resume(Coroutine coroutine) {
			if (!coroutine.owner) {
				return;
			}
			try {
				if (!coroutine.routine.MoveNext()) {
					return;
				}
			} catch (Exception e) {
				Report(e, coroutine.owner, "coroutine");
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = frameCount;
			coroutine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			coroutines.Add(coroutine);
		}

		/// <summary>
		/// Calls a method without parameters, whatever its access; an exception is printed to
		/// stderr and the frame goes on.
		/// </summary>
		internal static void Call(Component component, string methodName) {
			for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					try {
						method.Invoke(component, null);
					} catch (TargetInvocationException e) {
						Report(e.InnerException, component, methodName);
					}
					return;
				}
			}
		}

		private static void Report(Exception e, Component component, string where) {
			Console.Error.WriteLine("{0}: {1} ({2}.{3} on {4})", e.GetType().Name, e.Message, component.GetType().Name, where, component.name);
		}

		/// <summary>
		/// A line for each live object with an enabled SpriteRenderer or a TextMesh, in hierarchy
		/// order, then the cursor once one is set.
		/// </summary>
		public static string Screen() {
			StringBuilder screen = new StringBuilder();
			foreach (GameObject gameObject in objects) {
				if (gameObject.transform.parent == null) {
					Draw(gameObject, screen);
				}
			}
			if (Cursor.texture) {
				screen.AppendLine("cursor: " + Cursor.texture.name);
			}
			return screen.ToString();
		}

		private static void Draw(GameObject gameObject, StringBuilder screen) {
			foreach (Component component in gameObject.components) {
				SpriteRenderer spriteRenderer = component as SpriteRenderer;
				TextMesh textMesh = component as TextMesh;
				if (spriteRenderer != null && spriteRenderer.enabled) {
					Color c = spriteRenderer.color;
					string colour = c.Equals(Color.white) ? "" : string.Format(CultureInfo.InvariantCulture, " ({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", c.r, c.g, c.b, c.a);
					screen.AppendLine(gameObject.name + ": " + (spriteRenderer.sprite ? spriteRenderer.sprite.name : "(no sprite)") + colour);
				} else if (textMesh != null) {
					screen.AppendLine(gameObject.name + ": \"" + textMesh.text + "\"");
				}
			}
			foreach (Transform child in gameObject.transform) {
				Draw(child.gameObject, screen);
			}
		}
	}
}
