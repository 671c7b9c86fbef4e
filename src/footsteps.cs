using UnityEngine;

/// <summary>
/// Steps of the player: gatherer picks the surface from the zone the player stands in, and the
/// surface's sound plays through the player's AudioSource while the player moves.
/// </summary>
public class footsteps : MonoBehaviour {

	public bool enable_footsteps = true;
	public string Surface;
	public AudioClip StepSound;

	AudioSource source;
	Vector3 LastPosition;

	void Awake()
	{
		source = GetComponent<AudioSource>();
		LastPosition = transform.position;
	}

	/// <summary>
	/// Loads Sounds/&lt;surface&gt; from Resources; " " has no sound, so the steps fall silent.
	/// </summary>
	public void ChangeFootStepsSound(string surface)
	{
		if (surface == Surface)
			return;
		Surface = surface;
		StepSound = Resources.Load("Sounds/" + surface) as AudioClip;
	}

	void Update () {
		bool moving = transform.position != LastPosition;
		LastPosition = transform.position;

		if (moving && enable_footsteps && StepSound != null)
		{
			if (source.clip != StepSound || !source.isPlaying)
			{
				source.clip = StepSound;
				source.Play();
			}
		}
		else if (source.isPlaying)
		{
			source.Stop();
		}
	}
}
