// Stand-in for the Unity engine's assets and media components: textures, materials, meshes, audio, lights,
// lens flares, cameras, renderers, particle systems and the legacy particle emitter. Nothing is
// drawn or heard; each keeps the state that the game's scripts set and read (playing, emitted, colours).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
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
					_mesh = new Mesh { name = sharedMesh.name, vertices = (Vector3[])sharedMesh.vertices.Clone(), bounds = sharedMesh.bounds };
				return _mesh ??= sharedMesh = new Mesh();
			}
			set => _mesh = sharedMesh = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		public Material material { get => _material ??= new Material(); set => _material = value; }
	}
	public class MeshRenderer : Renderer { }

	/// <summary>A placeholder clip: a second of silence.</summary>
	public class AudioClip : Object
	{
		public float length => 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1;
		public bool loop, playOnAwake = true;
		bool playing;
		float end;
		/// <summary>A clip that does not loop ends once its length has passed (in frames run, as sound runs while time is stopped).</summary>
		public bool isPlaying => playing && clip != null && (loop || Time.frameCount * Host.FrameTime < end);
		public void Play() { playing = true; end = Time.frameCount * Host.FrameTime + (clip != null ? clip.length : 0); }
		public void Stop() => playing = false;
		public void Pause() => playing = false;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Light : Behaviour { }

	public class LensFlare : Behaviour { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main => Scene.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c && c.enabled);
		public float aspect => (float)Screen.width / Screen.height;
		/// <summary>The ray from the camera through a screen point (origin bottom-left).</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * t * aspect, (p.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class ParticleSystem : Component
	{
		public struct CollisionEvent
		{
			public Vector3 intersection, normal, velocity;
			public Collider collider;
		}

		public float startSpeed = 5;
		/// <summary>How many particles Emit has made.</summary>
		public int emitted;
		public bool isPlaying { get; private set; }
		public int particleCount => emitted;
		readonly Dictionary<GameObject, List<CollisionEvent>> hits = new Dictionary<GameObject, List<CollisionEvent>>();

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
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
	}

	/// <summary>The legacy particle emitter: Emit adds particles that fly off at worldVelocity.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit, enabled = true;
		public Vector3 worldVelocity;
		public Particle[] particles = new Particle[0];
		public int particleCount => particles.Length;
		public void Emit(int count)
		{
			List<Particle> all = particles.ToList();
			for (int i = 0; i < count; i++) all.Add(new Particle { position = transform.position, velocity = worldVelocity });
			particles = all.ToArray();
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
