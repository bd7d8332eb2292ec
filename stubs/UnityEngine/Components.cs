// Stand-in for the Unity engine: renderers, lights, cameras, physics bodies, animators and audio.
// What was played or set stays readable, so a host can see what the game did.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
		public bool enabled = true;
		public int sortingLayerID;
		public Material material
		{
			get { if (materials.Length == 0) materials = new[] { new Material() }; return materials[0]; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
	}

	/// <summary>Moves by its velocity each frame; no gravity and no collisions.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f;
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force * (Time.deltaTime / mass); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>Records the states played and the parameters set; Play runs its behaviours' OnStateEnter.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public List<string> Played = new List<string>();
		public List<string> Triggers = new List<string>();
		public List<StateMachineBehaviour> Behaviours = new List<StateMachineBehaviour>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public string CurrentState { get { return Played.Count == 0 ? null : Played[Played.Count - 1]; } }
		public void Play(string stateName)
		{
			Played.Add(stateName);
			foreach (StateMachineBehaviour b in Behaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
		}
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetTrigger(string name) { Triggers.Add(name); }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip() { }
		/// <summary>Host side: a blank clip of the given name and length.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Keeps every clip it was asked to play, in order.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1f;
		public bool loop;
		public List<AudioClip> Played = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Played.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Played.Add(clip); }
	}
}
