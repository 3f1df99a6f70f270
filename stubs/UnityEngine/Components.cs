// Stand-in for the Unity engine: the built-in components the game's scripts use, with only the
// members that they and the example host call. What a person would hear is a line on standard output.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Looks straight down from its position: screen x runs along world x, screen y along world z.</summary>
	public class Camera : Component
	{
		public float fieldOfView = 60;

		/// <summary>The camera of the object tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();

		/// <summary>World units per pixel at one unit below the camera; fieldOfView spans the screen's height.</summary>
		float Spread => (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);

		public Ray ScreenPointToRay(Vector3 position) => new Ray {
			origin = transform.position,
			direction = new Vector3((position.x - Screen.width / 2f) * Spread, -1, (position.y - Screen.height / 2f) * Spread)
		};

		/// <summary>The pixel over a world point; z is its depth below the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float depth = eye.y - position.y;
			return new Vector3(Screen.width / 2f + (position.x - eye.x) / (depth * Spread), Screen.height / 2f + (position.z - eye.z) / (depth * Spread), depth);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>Changes the velocity by force times the step's time (a mass of 1).</summary>
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	/// <summary>A box around the object's position, its size scaled by the object's localScale.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		internal Vector3 Half => Vector3.Scale(size, transform.localScale) * 0.5f;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class AudioSource : Component
	{
		float level = 1;

		public float volume {
			get => level;
			set => level = Math.Clamp(value, 0f, 1f);
		}

		public void Play() => Console.WriteLine($"[sound] {gameObject.name} plays at volume {level:0.00}");

		public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[sound] {clip.name} from {gameObject.name} at volume {level:0.00}");
	}

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Component
	{
		public string text = "";
		public Material material = new Material();
	}
}
