/*
 * Starts single scenes directly with Engine.Start and checks how they hand over to each other: the
 * Continue entry, the intermission, the credits scroll, the shared MusicManager across loads, and
 * stream files read from the data folder. There is no constructor scene, so each test picks its
 * own.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScenesTests : Play
{
	[Fact]
	public void ContinueShowsOnlyAfterARunAndResumesTheSavedLevel()
	{
		Engine.Start("MainMenu");
		Run("wait 0.1");
		Assert.False(Find("Continue").activeSelf);
		// Starting mapa_1 once is what makes the next MainMenu show Continue, which then reloads
		// mapa_1.
		Engine.Start("mapa_1");
		Engine.Start("MainMenu");
		Run("wait 0.1", "click Game");
		Assert.True(Find("Continue").activeSelf && Get<Renderer>("Continue").enabled);
		Run("click Continue");
		Assert.Equal("mapa_1", Application.loadedLevelName);
	}

	[Fact]
	public void IntermissionStopsTimeAndATouchOnContinueGoesOn()
	{
		Engine.Start("int00");
		Run("wait 0.1");
		float life = GameLogic.LifeAmount;
		Run("wait 3");
		// With timeScale at zero, three seconds of waiting leave LifeAmount unchanged.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(life, GameLogic.LifeAmount);
		Run("touch Continue");
		Assert.Equal("mapa_1", Application.loadedLevelName);
	}

	[Fact]
	public void IntermissionTouchPlaysOnceAndAClickNeedsTourchRoot()
	{
		Engine.Start("int00");
		AudioSource camera = Get<AudioSource>("MainCamera");
		Run("wait 0.1", "touch Narration");
		Assert.True(camera.isPlaying);
		Assert.Equal("click", camera.clip.name);
		camera.Stop();
		// The narration touch plays its click only once, so a second touch leaves the stopped
		// camera silent.
		Run("touch Narration");
		Assert.False(camera.isPlaying);
		Run("click Continue");
		Assert.Equal("int00", Application.loadedLevelName);
		// A click on Continue loads nothing until TourchRoot is assigned. Pointing it at Narration
		// lets the same click load mapa_1.
		Get<IntermissionController>("Continue").TourchRoot = Find("Narration");
		Run("click Continue");
		Assert.Equal("mapa_1", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsScrollUpAndStopThenGoBack()
	{
		Engine.Start("credits");
		Run("wait 10");
		Assert.Equal(2600, Find("CreditsText").transform.position.y, 1);
		Run("call CreditsText ChangeLevel true");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OneMusicManagerKeepsOrChangesTheTrackAndFadesTheSources()
	{
		Engine.Start("MainMenu");
		Run("wait 1.5");
		MusicManager music = MusicManager.getInstance();
		Assert.InRange(music.music.volume, 0.98f, 1f);
		Run("click Game", "click NewGame", "wait 0.1");
		Assert.Same(music, MusicManager.getInstance());
		// After the scene change the same MusicManager instance remains, and no second one exists
		// among the engine's objects.
		Assert.Single(Engine.Objects, o => o.GetComponent<MusicManager>() != null);
		Assert.Equal("music/main_menu", music.musicName);
		Assert.InRange(music.music.volume, 0.98f, 1f);
		Run("wait 1");
		Assert.Equal(0.8f, Get<AudioSource>("MainCamera").volume, 1);

		Run("touch Continue", "wait 0.02");
		Assert.Equal("jaskinie_loop", music.music.clip.name);
		// Twenty milliseconds after the switch, the new track is still fading in below half
		// volume. After 1.5 more seconds it is near full.
		Assert.True(music.music.volume < 0.5f);
		Run("wait 1.5");
		Assert.InRange(music.music.volume, 0.98f, 1f);
		Assert.Equal(0.8f, Get<AudioSource>("MainCamera").volume, 1);
		Assert.Equal(0.5f, Get<AudioSource>("Ambient").volume, 1);

		Run("call GameLogic SetMuteValue true", "wait 0.02");
		Assert.True(Get<AudioSource>("Ambient").mute && Get<AudioSource>("MainCamera").mute && Get<AudioSource>("Player").mute);

		Run("call GameLogic LoadLevel NextLevel", "wait 0.02");
		Assert.Equal("main_menu", music.music.clip.name);
	}

	[Fact]
	public void StreamFilesComeFromTheDataFolder()
	{
		Directory.CreateDirectory(Application.dataPath + "/!Data");
		// The lookup reads from dataPath plus /!Data and names the clip after the file without its
		// extension. A missing file writes stream error to the captured error output.
		File.WriteAllText(Application.dataPath + "/!Data/voice.ogg", "");
		Assert.Equal("voice", MusicManager.getStreamFile("voice.ogg").name);
		Assert.DoesNotContain("stream error", Log.ToString());
		MusicManager.getStreamFile("missing.ogg");
		Assert.Contains("stream error", Log.ToString());
	}
}
