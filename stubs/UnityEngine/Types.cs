// Stand-in for the Unity engine's value types and built-in components: vectors, random numbers,
// 2D physics bodies and boxes (moved and compared by Engine), sprites, animator values, audio
// sources (no sound device: a source only keeps its state), the camera and the UI widgets.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1);
		public static Vector3 down => new Vector3(0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Sprite : Object
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public virtual Bounds bounds => new Bounds();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		/// <summary>
		/// In this stub the size is the sprite size times the object's own localScale, with the
		/// center left at zero. Unity gives world-space bounds, which also take in parent scale,
		/// rotation and position.
		/// </summary>
		public override Bounds bounds =>
			new Bounds { size = sprite ? new Vector3(sprite.size.x * transform.localScale.x, sprite.size.y * transform.localScale.y) : Vector3.zero };
	}

	public class Animator : Behaviour
	{
		System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();

		internal override Component Copy()
		{
			Animator a = (Animator)base.Copy();
			a.values = new System.Collections.Generic.Dictionary<string, object>(values);
			return a;
		}

		public int GetInteger(string name) => values.TryGetValue(name, out object v) ? (int)v : 0;
		/// <summary>
		/// In this stub any name is accepted and stored. Unity's Animator warns and ignores a
		/// parameter its controller doesn't define.
		/// </summary>
		public void SetInteger(string name, int value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out object v) && (bool)v;
		public void SetBool(string name, bool value) => values[name] = value;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, isPlaying;
		public float volume = 1, pitch = 1;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Toggle : Behaviour
	{
		public bool isOn = true;
	}
}
