// Stand-in for Unity's UnityEngine, not Unity itself: camera, screen, 2D physics, sprites, textures and Resources.
// Nothing is rendered.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Camera : Component {
		public float orthographicSize = 5f;

		/// <summary>The first live camera of the scene stands for the one tagged MainCamera.</summary>
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(); } }

		/// <summary>Orthographic: screen pixels to world units through the camera's position and size.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - Screen.width * .5f) * unit, eye.y + (position.y - Screen.height * .5f) * unit, eye.z + position.z);
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		Vector2 force;

		public void AddForce(Vector2 force) {
			this.force += force;
		}

		/// <summary>The physics step: gravity and the forces added since the last step change the velocity, which moves the body.</summary>
		internal void Step() {
			velocity += (new Vector2(0, -9.81f * gravityScale) + force * (1f / mass)) * Time.fixedDeltaTime;
			force = new Vector2();
			transform.position += (Vector3)(velocity * Time.fixedDeltaTime);
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Sprite : Object {
		public Rect rect { get; private set; }
		public Texture2D texture { get; private set; }
		/// <summary>In pixels from the rect's corner.</summary>
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture.name };
		}
	}

	public class Texture2D : Object {
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}

		/// <summary>Reads the size from a PNG's header; no pixels are kept, since nothing is drawn.</summary>
		internal static Texture2D FromPng(byte[] png) {
			return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
		}

		public override string ToString() {
			return (name == null ? "" : name + " ") + width + "x" + height;
		}
	}

	public class TextAsset : Object {
		public string text { get; private set; }

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public static class Resources {
		/// <summary>Loads the file under Resources/ (beside the program) whose path without its extension is path.</summary>
		public static T Load<T>(string path) where T : Object {
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null) == path);
			if (file == null)
				return null;
			Object asset = typeof(T) == typeof(Texture2D) ? Texture2D.FromPng(File.ReadAllBytes(file)) : new TextAsset(File.ReadAllText(file));
			asset.name = path;
			return asset as T;
		}
	}
}
