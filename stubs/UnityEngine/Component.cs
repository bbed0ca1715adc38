// Stand-in for the Unity engine: what every component shares, and the scripts' base class.
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool IsGone() {
			return gameObject.IsGone();
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.components.Find(component => component.GetType().Name == type);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the frame loop resumes it from there.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Coroutine(this, routine));
		}
	}
}
