// Stand-in for the Unity engine: a scene object holding components, found by name or tag.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AttachComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		internal Component AttachComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Adds the components that the type's RequireComponent attributes ask for first.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(required.type) == null) {
					AttachComponent(required.type);
				}
			}
			return (T)AttachComponent(typeof(T));
		}

		internal Component GetComponent(Type type) {
			foreach (Component component in components) {
				if (type.IsInstanceOfType(component)) {
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			AddComponentsInChildren(found);
			return found.ToArray();
		}

		private void AddComponentsInChildren<T>(List<T> found) where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					found.Add((T)component);
				}
			}
			foreach (Transform child in transform) {
				child.gameObject.AddComponentsInChildren(found);
			}
		}

		/// <summary>
		/// Calls the named method, whatever its access, on each script of this object that has it.
		/// </summary>
		public void SendMessage(string methodName) {
			// A message that no script takes is silently dropped here, unlike Unity, which by
			// default logs an error.
			foreach (Component component in components.ToArray()) {
				if (component is MonoBehaviour && !IsGone()) {
					Engine.Call(component, methodName);
				}
			}
		}

		public static GameObject Find(string name) {
			foreach (GameObject gameObject in Engine.objects) {
				if (gameObject.name == name) {
					return gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// An unknown tag just gives an empty array in this stub, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(gameObject => gameObject.tag == tag).ToArray();
		}
	}
}
