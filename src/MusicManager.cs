/*
 * Keeps one audio manager alive across scene loads and fades music and ambient sounds toward
 * target volumes. Awake makes the first instance the singleton. A copy from a later scene is
 * destroyed, but its Awake still runs to the end and refreshes the surviving instance. That
 * refresh gathers AudioSources from objects tagged MainCamera and Ambient and picks the music
 * track from the loaded scene's name, loading a new clip only when the track changes. Update
 * copies the music's mute state onto the other sources and moves every volume a step toward its
 * target each frame. Other code steers the fades through musicVolume, ambientVolume and the Rate
 * multipliers.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicManager : MonoBehaviour {
	public AudioSource music;
	public List<AudioSource> ambient;
	/// <summary>
	/// ambientVolume holds the target for each source and ambientMaxVolume its starting volume.
	/// Both use the same index as ambient.
	/// </summary>
	public List<float> ambientVolume;
	public List<float> ambientMaxVolume;
	public AudioSource playerSource;

	public string musicName = string.Empty;
	/// <summary>
	/// The effective music target is musicVolume times musicRate; for example, 1.0 and 0.5 fade the
	/// music to 0.5.
	/// </summary>
	public float musicVolume = 1.0f;
	public float musicMaxVolume = 1.0f;
	public float playerVolume = 1.0f;
	public float playerMaxVolume = 1.0f;
	public float musicRate = 1.0f; 
	public float ambientRate = 1.0f;
	public float playerRate = 1.0f;
	public float dialogRate = 1.0f;

	private static Dictionary<string, int> d;

	private static MusicManager instance = null;
	public static MusicManager Instance {
		get{ return instance; }
	}

	public static MusicManager getInstance() {
		return Instance;
	}

	/// <summary>
	/// Survivors are kept with DontDestroyOnLoad. A later duplicate is destroyed, but the caller
	/// keeps running.
	/// </summary>
	private void setInstance() {
		if(instance!=null) {
			Destroy(this.gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Maps the loaded scene's name to a Resources path for the music; any scene not listed gets
	/// the default track.
	/// </summary>
	private string getMusicName() {
		switch(Application.loadedLevelName) {
		case "MainMenu":
			return "music/main_menu";
		case "mapa_1":
			return "music/jaskinie_loop";
		case "mapa_2":
			return "music/jaskinie_loop";
		case "mapa_3":
			return "music/jaskinie_loop";
		case "mapa_4":
			return "music/jaskinie_loop";
		case "mapa_5":
			return "music/jaskinie_loop";
		case "mapa_6":
			return "music/jaskinie_loop";
		case "mapa_7":
			return "music/jaskinie_loop";
		case "mapa_8":
			return "music/ijaskinie_loop";
		case "int00":
			return "music/main_menu";
		case "int01":
			return "music/main_menu";
		case "int02":
			return "music/main_menu";
		case "int03":
			return "music/main_menu";
		case "int04":
			return "music/main_menu";
		case "int05":
			return "music/main_menu";
		case "credits":
			return "music/main_menu";
		default:
			return "music/ibis_mod_central_variant1";
		}
	}

	void Start() {

	}

	void Update () {
		// Every frame the ambient and player sources take the music source's mute flag, so muting
		// the music mutes all managed audio.
		if(getInstance().music.GetComponent<AudioSource>().mute) {
			for(int i=0;i< getInstance().ambient.Count; i++) {
				if(getInstance().ambient[i]!=null) {
					getInstance().ambient[i].mute=true;
				}
			}

			if(getInstance().playerSource!=null) {
				getInstance().playerSource.mute=true;
			}
		} else {
			for(int i=0;i< getInstance().ambient.Count; i++) {
				if(getInstance().ambient[i]!=null) {
					getInstance().ambient[i].mute=false;
				}
			}
			
			if(getInstance().playerSource!=null) {
				getInstance().playerSource.mute=false;
			}
		}

		if (getInstance() != null && getInstance().ambient != null) {

			// The 0.01 margin keeps the volume from overshooting back and forth around the target.
			// While paused, deltaTime is 0, so a fixed 0.1 step is used instead. At 60 fps a fade
			// from 0 to 1 takes about a second.
			if (getInstance().music.volume -.01 > musicVolume * musicRate) {
				if(Time.timeScale != 0)
					getInstance().music.volume -= Time.deltaTime;
				else
					getInstance().music.volume -=.1f;
			} else if (getInstance().music.volume +.01 < musicVolume * musicRate) {
				if(Time.timeScale != 0)
					getInstance().music.volume += Time.deltaTime;
				else
					getInstance().music.volume +=.1f;
			}
		
			for(int i=0;i<getInstance().ambient.Count;i++) {
				// Ambient fades use unscaled time, so they continue while the game is paused.
				// ambientVolume must be at least as long as ambient.
				if(getInstance().ambient[i]!=null && getInstance().ambient[i].volume - .01 > getInstance().ambientVolume[i] * ambientRate) {
					if(getInstance().ambient[i]!=null)
						getInstance().ambient[i].volume -= Time.unscaledDeltaTime;
					// The player source moves by the same step as the sources at indices 0 and 1,
					// which are the first sources gathered from the cameras.
					if(i <= 1 && getInstance().playerSource != null) {
						getInstance().playerSource.volume -= Time.unscaledDeltaTime;
					}
				} else if(getInstance().ambient[i]!=null && getInstance().ambient[i].volume +.01 < getInstance().ambientVolume[i] * ambientRate) {
					if(getInstance().ambient[i]!=null)
						getInstance().ambient[i].volume += Time.unscaledDeltaTime;
					if(i <= 1 && getInstance().playerSource != null) {
						getInstance().playerSource.volume += Time.unscaledDeltaTime;
					}
				} 
			}
		}
	}

	void Awake() {
		setInstance ();

		music = GetComponent<AudioSource> ();

		// Camera sources are added before the Ambient-tagged ones, so they take the lowest
		// indices.
		GameObject[] camera = GameObject.FindGameObjectsWithTag ("MainCamera");

		if (GameObject.FindGameObjectWithTag("Player")!=null) {
			getInstance().playerSource = GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
		}

		GameObject[] ambientObj = GameObject.FindGameObjectsWithTag("Ambient");

		// The lists are rebuilt on every Awake, so sources from the previous scene are dropped.
		// The serialized lists must not be null here.
		getInstance ().ambient.Clear ();
		getInstance ().ambientMaxVolume.Clear ();
		getInstance ().ambientVolume.Clear ();

		getInstance().ambient = new List<AudioSource> ();
		getInstance ().ambientMaxVolume = new List<float> ();
		getInstance ().ambientVolume = new List<float> ();

		if (camera != null) {
			foreach(GameObject obj in camera) {
				AudioSource a = obj.GetComponent<AudioSource>();
				if(a!=null) {
					getInstance().ambientMaxVolume.Add (a.volume);
					getInstance().ambientVolume.Add(a.volume);
					// Each source starts silent and playing, and its original volume becomes the
					// target that Update fades it up to.
					a.volume = 0;
					a.Play();
					getInstance().ambient.Add(a);
				}
			}

			if (ambientObj != null) {
				foreach(GameObject obj in ambientObj) {
					AudioSource a = obj.GetComponent<AudioSource>();
					if(a!=null) {
						getInstance().ambientMaxVolume.Add(a.volume);
						getInstance().ambientVolume.Add(a.volume);
						a.volume = 0;
						a.Play();
						getInstance().ambient.Add(a);
					}
				}
			}
		}
		
		// If the scene uses the track already playing, the music keeps going and only its target
		// is reset to the maximum.
		if (getMusicName () == "continue" || getInstance().musicName == getMusicName()) {
			getInstance().musicVolume = getInstance().musicMaxVolume;
			if(!getInstance().music.isPlaying) {
				getInstance().music.Play ();
			}
		} else if(getMusicName () == "stop") {
			getInstance().music.Stop();
		} else {
			getInstance().music.Stop ();
			getInstance ().musicName = getMusicName ();
			// For a new track the clip is loaded from Resources by path, and the music and all
			// ambient sources restart at 0 and fade in.
			getInstance ().music.clip = Resources.Load (getInstance().musicName, typeof(AudioClip)) as AudioClip;
			getInstance().music.volume = 0;
			getInstance().musicVolume = getInstance().musicMaxVolume;
			
			for(int i=0;i<getInstance().ambient.Count;i++) {
				getInstance().ambient[i].volume = 0;
			}
			
			getInstance().music.Play ();
		}

	}

	/// <summary>
	/// Loads an audio file from the "!Data" folder under the data path. The calling thread spins
	/// until the request finishes, and an error is logged while the clip is still returned.
	/// </summary>
	public static AudioClip getStreamFile(string name) {
		string dir = "file://" + Application.dataPath + "/!Data/" + name;

		WWW www = new WWW(dir);
		while (!www.isDone) {

		}


		if(!string.IsNullOrEmpty(www.error)) {
			Debug.LogError("stream error: " + www.error);
		}

		return www.GetAudioClip(false,false);
	}
}
