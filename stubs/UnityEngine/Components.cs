// Stand-in for the Unity engine's assets and media components: textures, materials, meshes, audio, lights,
// lens flares, cameras, renderers, particle systems and the legacy particle emitter, animations. Nothing is
// drawn or heard; each keeps the state that the game's scripts set and read (playing, emitted, colours).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, string name) : this(width, height) { this.name = name; }
	}
	public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
		public Material(Shader shader) { this.shader = shader; }
		public void SetColor(string property, Color c) { if (property == "_Color") color = c; }
		public Color GetColor(string property) => color;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void RecalculateNormals() { }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 lo = vertices[0], hi = vertices[0];
			foreach (Vector3 v in vertices)
			{
				lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
				hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
			}
			bounds = new Bounds((lo + hi) * 0.5f, hi - lo);
		}
	}
	public class MeshFilter : Component
	{
		Mesh _mesh;
		public Mesh sharedMesh;
		/// <summary>The object's own copy of its mesh, made at the first use.</summary>
		public Mesh mesh
		{
			get
			{
				if (_mesh == null && sharedMesh != null)
					_mesh = new Mesh { name = sharedMesh.name, vertices = (Vector3[])sharedMesh.vertices.Clone(), normals = (Vector3[])sharedMesh.normals.Clone(), uv = sharedMesh.uv, triangles = sharedMesh.triangles, bounds = sharedMesh.bounds };
				return _mesh ??= sharedMesh = new Mesh();
			}
			set => _mesh = sharedMesh = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		Material _material;
		public Material sharedMaterial;
		public Material material { get => _material ??= sharedMaterial != null ? new Material(sharedMaterial) : new Material(); set => _material = sharedMaterial = value; }
		public Material[] materials { get => new[] { material }; set => material = value.FirstOrDefault(); }
		public Material[] sharedMaterials { get => new[] { sharedMaterial ?? material }; set => sharedMaterial = value.FirstOrDefault(); }
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time, minDistance = 1, maxDistance = 500;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Play(ulong delay) => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightType type;
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30, shadowStrength = 1;
		public LightShadows shadows;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth, orthographicSize = 5;
		public bool orthographic;
		public Color backgroundColor;
		public int cullingMask = -1;
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main => Scene.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c && c.enabled);
		public static Camera current => main;
		public float aspect => (float)Screen.width / Screen.height;
		/// <summary>The ray from the camera through a screen point (origin bottom-left).</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * t * aspect, (p.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (l.z == 0) return new Vector3(0, 0, 0);
			return new Vector3((l.x / l.z / (t * aspect) + 1) / 2 * Screen.width, (l.y / l.z / t + 1) / 2 * Screen.height, l.z);
		}
	}

	public class ParticleSystem : Component
	{
		public struct CollisionEvent
		{
			public Vector3 intersection, normal, velocity;
			public Collider collider;
		}

		public float startSpeed = 5, startSize = 1, startLifetime = 5, emissionRate = 10, playbackSpeed = 1, duration = 5;
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public Color startColor = Color.white;
		/// <summary>How many particles Emit has made.</summary>
		public int emitted;
		public bool isPlaying { get; private set; }
		public bool isStopped => !isPlaying;
		public int particleCount => emitted;
		readonly Dictionary<GameObject, List<CollisionEvent>> hits = new Dictionary<GameObject, List<CollisionEvent>>();

		public void Play() => isPlaying = true;
		public void Play(bool withChildren) => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Stop(bool withChildren) => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void Clear() => emitted = 0;
		public void Emit(int count) => emitted += count;

		/// <summary>The host's particle hit: one particle from the system to the nearest solid collider of the target.</summary>
		internal void Hit(GameObject target)
		{
			if (!hits.TryGetValue(target, out List<CollisionEvent> list)) hits[target] = list = new List<CollisionEvent>();
			list.Clear();
			Vector3 from = transform.position, at = target.transform.position;
			Collider hit = target.collider;
			float best = float.PositiveInfinity;
			foreach (Collider c in target.GetComponentsInChildren<Collider>())
			{
				Vector3 p = c.bounds.ClosestPoint(from);
				if (!c.isTrigger && (p - from).sqrMagnitude < best) { best = (p - from).sqrMagnitude; at = p; hit = c; }
			}
			Vector3 d = at == from ? transform.forward : (at - from).normalized;
			list.Add(new CollisionEvent { intersection = at, normal = -d, velocity = d * startSpeed, collider = hit });
		}
		public int safeCollisionEventSize => hits.Values.Select(l => l.Count).DefaultIfEmpty(0).Max();
		public int GetCollisionEvents(GameObject go, CollisionEvent[] events)
		{
			if (!hits.TryGetValue(go, out List<CollisionEvent> list)) return 0;
			int n = Math.Min(list.Count, events.Length);
			list.CopyTo(0, events, 0, n);
			return n;
		}
	}

	public struct Particle
	{
		public Vector3 position, velocity;
		public float energy, startEnergy, size, rotation, angularVelocity;
		public Color color;
	}

	/// <summary>The legacy particle emitter: emit keeps it emitting, each frame one particle flies off.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit, enabled = true, useWorldSpace = true;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
		public float minEnergy = 1, maxEnergy = 1, minSize = 1, maxSize = 1, minEmission = 1, maxEmission = 1;
		public Particle[] particles = new Particle[0];
		public int particleCount => particles.Length;
		public void Emit() => Emit(1);
		public void Emit(int count)
		{
			List<Particle> all = particles.ToList();
			for (int i = 0; i < count; i++)
				all.Add(new Particle { position = transform.position, velocity = worldVelocity, energy = maxEnergy, startEnergy = maxEnergy, size = maxSize, color = Color.white });
			particles = all.ToArray();
		}
		public void ClearParticles() => particles = new Particle[0];
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public float characterSize = 1;
		public Font font;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}

	public enum WrapMode { Once, Loop, PingPong, Default, ClampForever }

	public class AnimationClip : Object { public float length = 1; public WrapMode wrapMode; }
	public class AnimationState { public float speed = 1, time, normalizedTime, weight, length = 1; public bool enabled; public WrapMode wrapMode; public string name; }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying => playing != null;
		public bool Play() { playing = clip?.name ?? ""; return true; }
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) => playing = name;
		public void Stop() => playing = null;
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) => playing == name;
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
	}
}
