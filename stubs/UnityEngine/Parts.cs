// Stand-in for the Unity engine's data-holding parts: textures, meshes, renderers, particles,
// animation, audio, colliders and bodies (no physics simulation: the host reports contacts), and
// the camera with a real projection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		private Color[] pixels;
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void SetPixels(Color[] colors) { pixels = colors; }
		public void Apply() { }
	}
	public class Font : Object { }
	public class TextAsset : Object { }
	public class Material : Object { public string shader; public Material(string shader) { this.shader = shader; } }

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Color[] colors;
		public int[] triangles;
		public void Clear() { vertices = null; colors = null; triangles = null; }
		public void RecalculateNormals() { }
		public void Optimize() { }
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
	}
	public class Renderer : Component
	{
		public Material material;
		public string sortingLayerName;
	}
	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public void Play() { }
	}

	public class AnimationClip : Object { public float length; }
	public class AnimationState { public float time, length; }
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void AddClip(AnimationClip clip, string name) { states[name] = new AnimationState { length = clip.length }; }
		public AnimationState this[string name] => states[name];
	}

	public class AudioClip : Object { public float length = 1f; }
	public class AudioListener : Behaviour { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Sets isPlaying even on a disabled source; Unity refuses to play a disabled AudioSource
		/// and warns.
		/// </summary>
		public void Play() { isPlaying = true; Played(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c, float volumeScale = 1) { Played(c); }
		private void Played(AudioClip c) { if (c != null && enabled) Engine.Output("[sound] " + c.name); }
		private void OnEnable() { if (playOnAwake) Play(); }
		private void OnDisable() { Stop(); }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { public Vector3 size; }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
	public class EdgeCollider2D : Collider2D { public Vector2[] points; }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, inertia = 1, drag;
		public void AddForce(Vector2 force) { }
		public void AddTorque(float torque) { }
	}
	public struct ContactPoint2D { public Vector2 point; }
	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		public Vector2 relativeVelocity;
	}
	public static class Physics2D { public static int positionIterations = 6, velocityIterations = 8; }

	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		public TransparencySortMode transparencySortMode;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera) return go.camera;
				return null;
			}
		}
		private float aspect => Screen.width * rect.width / (Screen.height * rect.height);
		private float halfHeight(float depth) { return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = halfHeight(local.z);
			return new Vector3(0.5f + local.x / (h * aspect) / 2, 0.5f + local.y / h / 2, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = halfHeight(v.z);
			Vector3 local = new Vector3((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, v.z);
			return transform.rotation * local + transform.position;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}
	}
}
