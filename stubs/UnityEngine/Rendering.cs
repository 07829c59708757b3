// Part of the stand-in for the Unity engine (not Unity's code): renderers, text, particles, audio, cameras, screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material _material;

		public Material material { get => _material ??= new Material(name); set => _material = value; }
		public Bounds bounds => new Bounds(transform.position, Vector3.Scale(LocalSize, Collider.Abs(transform.lossyScale)));
		internal virtual Vector3 LocalSize => new Vector3(1f, 1f, 0f);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		internal override Vector3 LocalSize => sprite == null ? Vector3.zero : new Vector3(1f, 1f, 0f);
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystemRenderer : Renderer
	{
		public float maxParticleSize = 0.5f;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	// Emitted particles live startLifetime seconds; the system is alive while it has particles or emits.
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float startLifetime = 5f;
		int count;
		double aliveUntil;

		public int particleCount => Time._time < aliveUntil ? count : 0;
		public void Clear() => count = 0;
		public void Emit(int n)
		{
			count = particleCount + n;
			aliveUntil = Time._time + startLifetime;
		}
		public bool IsAlive() => IsAlive(true);
		public bool IsAlive(bool withChildren) =>
			particleCount > 0 || enableEmission
			|| (withChildren && transform._children.Any(t => t._go.GetComponents<ParticleSystem>().Any(p => p.IsAlive(true))));
	}

	// Every clip started here is recorded in playedClips, so a host or test can see what sounded.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		public readonly List<AudioClip> playedClips = new List<AudioClip>();
		bool playing;
		float startedAt;

		// a clip plays for its length (in real time), a looping one till stopped
		public bool isPlaying => playing && !_destroyed && (loop || clip == null || Time.unscaledTime - startedAt < clip.length);
		public void Play()
		{
			if (!_enabled) return;
			playing = true;
			startedAt = Time.unscaledTime;
			playedClips.Add(clip);
		}
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (_enabled) playedClips.Add(clip);
		}
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	// Orthographic: screen (0,0)-(width,height) spans 2*orthographicSize*aspect by 2*orthographicSize around the camera.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect => (float)Screen.width / Screen.height;

		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c._enabled && c._go._tag == "MainCamera");
		internal static Camera[] allCameras => Engine.Live<Camera>().Where(c => c._enabled).ToArray();

		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = orthographicSize, w = h * aspect;
			var local = new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, 0f);
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * local, r * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * aspect;
			Vector3 d = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((d.x / w + 1f) / 2f * Screen.width, (d.y / h + 1f) / 2f * Screen.height, d.z);
		}
	}
}
