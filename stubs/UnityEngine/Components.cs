// Stand-in for Unity's renderer, light and particle components: plain state, nothing drawn or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Renderers, lights and particles keep only their settings. Material access copies shared
	/// materials once into per-renderer instances, and particle systems derive time and playing
	/// state from Time.time and start and pause marks.
	/// </summary>
	public enum ParticleSystemSimulationSpace { Local, World }

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		bool instanced;
		public bool enabled = true, castShadows = true, receiveShadows = true, useLightProbes;
		public int lightmapIndex = -1, sortingOrder, sortingLayerID;
		public string sortingLayerName = "Default";
		public Vector4 lightmapScaleOffset;
		/// <summary>
		/// Always a zero-size box at the transform's position, unlike Unity, which gives the
		/// renderer's world-space bounds.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		/// <summary>
		/// Only checks enabled and active state, unlike Unity, where this means some camera
		/// actually sees the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { mats = new[] { value }; instanced = false; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); instanced = false; } }
		// Reading material(s) gives this renderer its own copies, as Unity does.
		public Material material { get { return materials.FirstOrDefault(); } set { mats = new[] { value }; instanced = true; } }
		public Material[] materials
		{
			get
			{
				if (!instanced) { mats = mats.Select(m => m == null ? null : (Material)Object.Instantiate(m)).ToArray(); instanced = true; }
				return (Material[])mats.Clone();
			}
			set { mats = (Material[])value.Clone(); instanced = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public Transform rootBone;
		public bool updateWhenOffscreen;
		public Bounds localBounds;
	}
	public class MeshFilter : Component
	{
		Mesh m;
		public Mesh sharedMesh;
		public Mesh mesh { get { return m ?? (m = sharedMesh != null ? (Mesh)Object.Instantiate(sharedMesh) : new Mesh()); } set { m = value; } }
	}
	public class TrailRenderer : Renderer
	{
		public float time = 5f, startWidth = 1f, endWidth = 1f;
		public bool autodestruct;
	}
	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f, range = 10f, spotAngle = 30f, shadowStrength = 1f, shadowBias = 0.05f;
		public int cullingMask = -1;
		public Texture cookie;
	}
	public class Projector : Behaviour
	{
		public float nearClipPlane = 0.1f, farClipPlane = 100f, fieldOfView = 60f, aspectRatio = 1f, orthographicSize = 10f;
		public bool orthographic;
		public int ignoreLayers;
		public Material material;
	}
	public class LightProbes : Object { public int count; }
	public static class LightmapSettings { public static LightProbes lightProbes; }
	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300f;
	}

	public class ParticleSystem : Component
	{
		float startedAt = -1f, pausedTime = -1f;
		public float duration = 5f, startDelay, startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation, emissionRate = 10f, playbackSpeed = 1f, gravityModifier;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public Color startColor = Color.white;
		public int maxParticles = 1000;
		public ParticleSystemSimulationSpace simulationSpace;
		/// <summary>
		/// Reports 1 while playing and 0 otherwise, unlike Unity, which counts the live particles.
		/// </summary>
		public int particleCount { get { return isPlaying ? 1 : 0; } }
		public float time { get { return startedAt < 0 ? 0f : ((pausedTime >= 0 ? pausedTime : Time.time) - startedAt) * playbackSpeed; } set { startedAt = Time.time - value; } }
		public bool isPlaying { get { return startedAt >= 0 && pausedTime < 0 && (loop || time < duration + startLifetime); } }
		public bool isPaused { get { return pausedTime >= 0; } }
		public bool isStopped { get { return !isPlaying && !isPaused; } }
		IEnumerable<ParticleSystem> Tree(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
		public void Play(bool withChildren = true) { foreach (var p in Tree(withChildren)) { if (p.pausedTime < 0 || p.startedAt < 0) p.startedAt = Time.time; else p.startedAt += Time.time - p.pausedTime; p.pausedTime = -1f; } }
		public void Stop(bool withChildren = true) { foreach (var p in Tree(withChildren)) { p.startedAt = -1f; p.pausedTime = -1f; } }
		public void Pause(bool withChildren = true) { foreach (var p in Tree(withChildren)) if (p.isPlaying) p.pausedTime = Time.time; }
		public void Clear(bool withChildren = true) { }
		public void Simulate(float t, bool withChildren = true, bool restart = true) { foreach (var p in Tree(withChildren)) { p.startedAt = Time.time - t; p.pausedTime = Time.time; } }
		public bool IsAlive(bool withChildren = true) { return Tree(withChildren).Any(p => p.isPlaying); }
		public void Emit(int count) { }
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Vector3 velocity { get; set; }
		public float energy { get; set; }
		public float startEnergy { get; set; }
		public float size { get; set; }
		public float rotation { get; set; }
		public Color color { get; set; }
	}
	public class ParticleEmitter : Component
	{
		public bool enabled = true, emit = true, useWorldSpace, rndRotation;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f, minEmission = 50f, maxEmission = 50f, emitterVelocityScale = 0.05f, angularVelocity, rndAngularVelocity;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
		public Particle[] particles = new Particle[0];
		public int particleCount { get { return particles.Length; } }
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { particles = new Particle[0]; }
		public void Simulate(float deltaTime) { }
	}
}
