// Stands in for the Unity engine: renderers, lights, audio and the navigation agent, kept as plain
// state where Unity would draw, play or find a path.
namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }
		/// The clip of the last PlayOneShot, so that the host can show what sounded.
		public AudioClip lastOneShot { get; private set; }

		public float volume { get { return level; } set { level = System.Math.Clamp(value, 0f, 1f); } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination { get; private set; }
		public bool hasPath { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}
	}
}
