/*
 * Drives the MainMenu scene through Play's text commands and checks scene objects, GameLogic,
 * MenuActions and the MusicManager singleton. xUnit builds a new instance for each test. Each test
 * therefore runs Play's constructor first, which clears PlayerPrefs and captures error output in
 * Log, and then this constructor starts MainMenu fresh. Settings carry over only through
 * PlayerPrefs, so the sound test restarts the scene inside one test to read them back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
	/// <summary>
	/// The short wait lets the scene's startup code run before any test inspects or clicks it.
	/// </summary>
	public MainMenuTests() { Engine.Start("MainMenu"); Run("wait 0.1"); }

	/// <summary>
	/// A button counts as shown only when both its Renderer and its Collider2D are enabled, so a
	/// button that is drawn but cannot be clicked does not count.
	/// </summary>
	static bool Shown(string name) { return Get<Renderer>(name).enabled && Get<Collider2D>(name).enabled; }

	[Fact]
	public void ViewsFollowTheClickedOrTouchedEntry()
	{
		Assert.True(Find("RootView").activeSelf);
		Run("click Options", "wait 0.1");
		Assert.True(Find("OptionsView").activeSelf);
		Assert.False(Find("RootView").activeSelf);
		Assert.True(Find("OptionsPanel").activeSelf);
		Assert.False(Get<Renderer>("Logo").enabled);
		// Click and touch are used on different entries, so both input paths are checked for
		// switching views.
		Run("touch Back", "wait 0.1");
		Assert.True(Find("RootView").activeSelf);
		Assert.False(Find("OptionsPanel").activeSelf);
		Assert.True(Get<Renderer>("Logo").enabled);
		Run("touch Credits", "wait 0.1");
		Assert.True(Find("CreditsView").activeSelf);
		Assert.False(Find("RootView").activeSelf);
	}

	[Fact]
	public void MenuButtonsRevealAndHide()
	{
		Assert.False(Shown("NewGame"));
		Run("click Game");
		Assert.True(Shown("NewGame") && Shown("Back"));
		Assert.False(Shown("Options") || Shown("Credits") || Shown("Game"));
		Run("click Back");
		Assert.True(Shown("Options") && Shown("Credits") && Shown("Game"));
		Run("click Credits");
		Assert.True(Shown("Back"));
		Assert.False(Shown("Options") || Shown("Game"));
		Run("click Back");
		Assert.True(Shown("Options") && Shown("Credits") && Shown("Game"));
	}

	[Fact]
	public void OptionsOpensTheOverlayAndBackClosesIt()
	{
		Run("click Options");
		Assert.True(Find("OptionsPanel").activeSelf);
		Assert.True(Get<MenuActions>("Menu").GuiVisibilityStatus);
		Run("click Back");
		Assert.False(Find("OptionsPanel").activeSelf);
		Assert.False(Get<MenuActions>("Menu").GuiVisibilityStatus);
	}

	[Fact]
	public void NewGameLoadsTheIntermission()
	{
		Run("click Game", "click NewGame");
		Assert.Equal("int00", Application.loadedLevelName);
	}

	[Fact]
	public void ExitQuitsWithoutAskingForAScene()
	{
		Run("call GameLogic LoadLevel Exit");
		Assert.True(Engine.Quitting);
		// Log holds everything written to Console error, so this checks that Exit quits without
		// the loader reporting a scene named Exit.
		Assert.DoesNotContain("couldn't be loaded", Log.ToString());
	}

	[Fact]
	public void SoundSettingsReachTheMusicAndComeBackOnTheNextStart()
	{
		Run("call GameLogic SetMusicLevel 0.5", "call GameLogic SetAmbientLevel 0.3", "toggle MuteToggle");
		MusicManager music = MusicManager.getInstance();
		Assert.Equal(0.5f, music.musicVolume);
		Assert.Equal(0.3f, music.ambientVolume[0]);
		Assert.True(music.music.mute);
		// LeftHand is on by default because Play cleared all prefs. After both toggles below, the
		// restart expects RightHand on and LeftHand off.
		Assert.True(Get<Toggle>("LeftHand").isOn);
		Run("toggle LeftHand", "toggle RightHand", "call GameLogic SaveConfig false");

		// Restarting without clearing prefs reloads what SaveConfig false stored. The sliders, the
		// mute toggle, the MusicManager and the hand toggles must all reflect it.
		Engine.Start("MainMenu");
		Assert.Equal(0.5f, Get<Slider>("MusicSlider").value);
		Assert.Equal(0.3f, Get<Slider>("SoundSlider").value);
		Assert.True(Get<Toggle>("MuteToggle").isOn);
		Assert.True(MusicManager.getInstance().music.mute);
		Assert.Equal(0.3f, MusicManager.getInstance().ambientVolume[0]);
		Assert.True(Get<Toggle>("RightHand").isOn);
		Assert.False(Get<Toggle>("LeftHand").isOn);
	}

	[Fact]
	public void SaveConfigTrueStoresNothing()
	{
		Run("call GameLogic SetMusicLevel 0.5", "call GameLogic SaveConfig true");
		// With true, the level set just before is not written, so no MusicLevel key exists.
		Assert.False(PlayerPrefs.HasKey("MusicLevel"));
	}

	[Fact]
	public void OptionsPanelTabsSlidersAndHands()
	{
		Assert.Equal(new Rect(192, 192, 100, 100), Get<Joystick>("Joystick").TouchZone);
		GameLogic logic = Get<GameLogic>("GameLogic");
		Run("click Options", "wait 0.1", "mouse 817.24 760", "mouse 817.24 560", "mouse 660 830");
		Assert.Equal(0.5f, logic.MusicLevel, 2);
		Assert.Equal(0.5f, logic.AmbientLevel, 2);
		Assert.True(logic.IsMuted);

		Run("call OptionsPanel ActivateTab Tab02");
		Assert.True(Get<Renderer>("Tab02").enabled && Get<Renderer>("FireButton1").enabled);
		Assert.False(Get<Renderer>("Tab01").enabled);
		Run("mouse 660 700", "wait 0.1");
		// The press moves FireButton1 to local x -8 and sets the left joystick, a true controller
		// type and the changed flag.
		Assert.Equal(-8, Find("FireButton1").transform.localPosition.x);
		Assert.True(logic.IsJoysticOnLeft && logic.GameControllerType && logic.ControllerHasChanged);
		Run("mouse 660 850", "wait 0.1");
		Assert.Equal(8, Find("FireButton2").transform.localPosition.x);
		Assert.False(logic.GameControllerType);

		// Argument 2 selects the free joystick, which clears both the left and right placements.
		Run("call GameLogic SetLeftRightFreeControls 2");
		Assert.True(logic.IsJoystickFree);
		Assert.False(logic.IsJoysticOnLeft || logic.IsJoystickOnRight);
	}
}
