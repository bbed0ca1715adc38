// Stand-in for the Unity engine: the base of every engine object, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		private string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool IsGone() {
			return destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			bool aGone = (object)a == null || a.IsGone();
			bool bGone = (object)b == null || b.IsGone();
			if (aGone || bGone) {
				return aGone && bGone;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return o != null;
		}

		public override bool Equals(object other) {
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Copies the whole hierarchy into the scene; a component passed in returns its copy.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject root = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy(root, null, copies);
			copy.name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			return copies[original];
		}

		private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.SetParentLocal(parent, source.transform.localPosition);
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					copies[component] = copy.AttachComponent(component.GetType());
				}
			}
			foreach (Transform child in source.transform) {
				CopyHierarchy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		private static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies) {
			for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool exposed = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
					if (exposed && !field.IsInitOnly && IsSerialized(field.FieldType)) {
						field.SetValue(copy, CopyValue(field.GetValue(source), copies));
					}
				}
			}
		}

		private static bool IsSerialized(Type type) {
			if (type.IsArray) {
				return type.GetArrayRank() == 1 && IsSerializedElement(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				return IsSerializedElement(type.GetGenericArguments()[0]);
			}
			return IsSerializedElement(type);
		}

		private static bool IsSerializedElement(Type type) {
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| (type.IsValueType && type.Assembly == typeof(Object).Assembly);
		}

		private static object CopyValue(object value, Dictionary<Object, Object> copies) {
			Object reference = value as Object;
			if ((object)reference != null) {
				Object copy;
				return copies.TryGetValue(reference, out copy) ? copy : reference;
			}
			Array array = value as Array;
			if (array != null) {
				Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) {
					newArray.SetValue(CopyValue(array.GetValue(i), copies), i);
				}
				return newArray;
			}
			IList list = value as IList;
			if (list != null) {
				IList newList = (IList)Activator.CreateInstance(list.GetType());
				foreach (object item in list) {
					newList.Add(CopyValue(item, copies));
				}
				return newList;
			}
			return value;
		}

		/// <summary>
		/// Takes the object and its children out of the scene at once and stops their coroutines.
		/// </summary>
		public static void Destroy(Object obj) {
			// Destroying a component does nothing in this stub, unlike Unity, which removes that
			// component. Here a GameObject also leaves the scene at once, whereas Unity destroys
			// it at the end of the current frame.
			GameObject gameObject = obj as GameObject;
			if (gameObject == null) {
				return;
			}
			foreach (Transform child in gameObject.transform) {
				Destroy(child.gameObject);
			}
			gameObject.destroyed = true;
			Engine.objects.Remove(gameObject);
			gameObject.transform.parent = null;
		}
	}
}
