// Stand-in for the Unity engine: the components that draw, collide and look; they keep their
// values as fields, which Instantiate copies.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class BoxCollider2D : Component {
	}

	/// <summary>
	/// Maps screen points 1:1 onto world points.
	/// </summary>
	public class Camera : Component {
		public static Camera main {
			get {
				GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
				return cameras.Length > 0 ? cameras[0].GetComponent<Camera>() : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return position;
		}
	}

	public class Sprite : Object {
	}

	public class Texture : Object {
		public int width { get; private set; }
		public int height { get; private set; }

		protected Texture(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) : base(width, height) {
		}
	}
}
