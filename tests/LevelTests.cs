/*
 * Drives the "mapa_1" level through Play's text commands (wait, enter, leave, stay, click, press,
 * toggle, call, move and hit) and checks GameLogic's static amounts and the GUI objects they feed.
 * xUnit makes a new instance for each test, so the constructor starts a fresh level every time.
 * Amounts such as LifeAmount and FoodAmount are static on GameLogic, so a test sets them directly
 * and then runs frames. A test that calls Engine.Start again must look objects up afresh, because
 * the logic field still holds the first load's GameLogic.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	readonly GameLogic logic;

	/// <summary>
	/// "wait 0.1" lets the new level run its first frames before the GameLogic is read.
	/// </summary>
	public LevelTests()
	{
		Engine.Start("mapa_1");
		Run("wait 0.1");
		logic = Get<GameLogic>("GameLogic");
	}

	[Fact]
	public void LifeAndLightDrainAndTheHudFollows()
	{
		// With decays of 0.5, five seconds drain about 0.1, and the range allows for frame timing.
		// Each HUD image's fillAmount must equal its amount exactly.
		float life = GameLogic.LifeAmount, light = GameLogic.LightAmount;
		Run("wait 5");
		Assert.InRange(life - GameLogic.LifeAmount, 0.085f, 0.105f);
		Assert.InRange(light - GameLogic.LightAmount, 0.085f, 0.105f);
		Assert.Equal(GameLogic.LifeAmount, Get<Image>("LifeImage").fillAmount);
		Assert.Equal(GameLogic.LightAmount, Get<Image>("LightImage").fillAmount);

		// Light at 0.005 runs out within 0.6 s. The level's single starting torch is burned
		// automatically: light returns near 1, the count drops to 0 and shows tourch_0, and the
		// run goes on.
		GameLogic.LightAmount = 0.005f;
		Run("wait 0.6");
		Assert.InRange(GameLogic.LightAmount, 0.98f, 1f);
		Assert.Equal(0, GameLogic.TourchAmount);
		Assert.Equal("tourch_0", Get<Image>("TourchImage").sprite.name);
		Assert.False(logic.EndGame);
	}

	[Fact]
	public void LightRecoversOnlyInsideALightZone()
	{
		// Inside Light, 0.5 rises to about 0.54 over two seconds, so the gain outpaces the drain.
		// From 0.999 the light stops at 1 within 0.01, and after leaving, the drain takes it under
		// 0.98.
		GameLogic.LightAmount = 0.5f;
		Run("enter Light", "wait 2");
		Assert.InRange(GameLogic.LightAmount, 0.53f, 0.55f);
		GameLogic.LightAmount = 0.999f;
		Run("wait 2");
		Assert.InRange(GameLogic.LightAmount, 1f, 1.01f);
		Run("leave Light", "wait 2");
		Assert.True(GameLogic.LightAmount < 0.98f);
	}

	[Fact]
	public void TorchIntensityFollowsTheLight()
	{
		GameLogic.LightAmount = 0.5f;
		float before = GameLogic.LightAmount;
		// Runs up to 30 frames until GameLogic changes the light, then expects intensity 3 +
		// ln(light + 0.01), about 2.33 near 0.5, to three places.
		for (int i = 0; i < 30 && GameLogic.LightAmount == before; i++) Engine.Frame();
		Assert.Equal(3 + Mathf.Log(GameLogic.LightAmount + 0.01f), Get<Light>("Torch").intensity, 3);
	}

	[Fact]
	public void HudButtonsEatAndBurnOneItem()
	{
		// A FireButtons press and release eats one food and burns one torch: 2 becomes 1, and 0.4
		// rises to about 1 at one decimal. With nothing left, the same press changes nothing.
		GameLogic.FoodAmount = 2;
		GameLogic.TourchAmount = 2;
		GameLogic.LifeAmount = GameLogic.LightAmount = 0.4f;
		Run("call GameLogic FireButtons true", "call GameLogic FireButtons false");
		Assert.Equal(1, GameLogic.FoodAmount);
		Assert.Equal(1, GameLogic.TourchAmount);
		Assert.Equal(1f, GameLogic.LifeAmount, 1);
		Assert.Equal(1f, GameLogic.LightAmount, 1);
		Assert.Equal("food_1", Get<Image>("FoodImage").sprite.name);

		GameLogic.FoodAmount = GameLogic.TourchAmount = 0;
		GameLogic.LifeAmount = GameLogic.LightAmount = 0.4f;
		Run("call GameLogic FireButtons true", "call GameLogic FireButtons false");
		Assert.Equal(0.4f, GameLogic.LifeAmount, 2);
		Assert.Equal(0.4f, GameLogic.LightAmount, 2);
		Assert.Equal(0, GameLogic.FoodAmount + GameLogic.TourchAmount);
	}

	[Fact]
	public void FireButtonsAndClickedObjectsRefillAndClamp()
	{
		// Fire1 eats and Fire2 burns, so 0.32 + 0.5 gives 0.82. From 0.8 the sum is clamped to
		// exactly 1 and the last items are used. With life already at 1, Fire1 uses no food. At
		// 0.95 the bags use both items and clamp to 1.
		GameLogic.FoodAmount = GameLogic.TourchAmount = 2;
		GameLogic.LifeAmount = GameLogic.LightAmount = 0.32f;
		Run("press Fire1", "press Fire2");
		Assert.Equal(1, GameLogic.FoodAmount);
		Assert.Equal(1, GameLogic.TourchAmount);
		Assert.Equal(0.82f, GameLogic.LifeAmount, 1);

		GameLogic.LifeAmount = GameLogic.LightAmount = 0.8f;
		Run("press Fire1", "press Fire2");
		Assert.Equal(1f, GameLogic.LifeAmount);
		Assert.Equal(1f, GameLogic.LightAmount);
		Assert.Equal(0, GameLogic.FoodAmount);
		Assert.Equal(0, GameLogic.TourchAmount);

		GameLogic.FoodAmount = GameLogic.TourchAmount = 1;
		Run("press Fire1");
		Assert.Equal(1, GameLogic.FoodAmount);

		GameLogic.LifeAmount = GameLogic.LightAmount = 0.95f;
		Run("click FoodBag", "click TourchBag");
		Assert.Equal(0, GameLogic.FoodAmount + GameLogic.TourchAmount);
		Assert.Equal(1f, GameLogic.LifeAmount);
		Assert.Equal(1f, GameLogic.LightAmount);
	}

	[Fact]
	public void PickupsAddPlayAndVanish()
	{
		// Each pickup adds one to the starting one, plays "click" on the camera's AudioSource and
		// destroys its object, so Find returns null.
		Run("enter Food", "enter Tourch");
		Assert.Equal(2, GameLogic.FoodAmount);
		Assert.Equal(2, GameLogic.TourchAmount);
		Assert.Equal("click", Get<AudioSource>("MainCamera").lastOneShot.name);
		Assert.Null(Find("Food"));
		Assert.Null(Find("Tourch"));
	}

	[Fact]
	public void PickupsAtTheCapRefillInstead()
	{
		// At the cap, a pickup keeps the count and refills the amount to about 1. After a restart,
		// pickups worth the whole cap must not log an exception.
		GameLogic.FoodAmount = GameLogic.MaxFoodAmount;
		GameLogic.TourchAmount = GameLogic.MaxTourchAmount;
		GameLogic.LifeAmount = GameLogic.LightAmount = 0.5f;
		Run("enter Food", "enter Tourch");
		Assert.Equal(GameLogic.MaxFoodAmount, GameLogic.FoodAmount);
		Assert.Equal(GameLogic.MaxTourchAmount, GameLogic.TourchAmount);
		Assert.Equal(1f, GameLogic.LifeAmount, 1);
		Assert.Equal(1f, GameLogic.LightAmount, 1);
		Engine.Start("mapa_1");
		Get<ObjectComponent>("Food").FoodPices = GameLogic.MaxFoodAmount;
		Get<ObjectComponent>("Tourch").TourchNumber = GameLogic.MaxTourchAmount;
		Run("enter Food", "enter Tourch", "wait 0.1");
		Assert.Equal(GameLogic.MaxFoodAmount, GameLogic.FoodAmount);
		Assert.Equal(GameLogic.MaxTourchAmount, GameLogic.TourchAmount);
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	[Fact]
	public void OverTheCapIsCutBackAndRefills()
	{
		// A food count over the cap does not stop DeadZone from ending the run, and a torch pickup
		// at the cap leaves the count at the cap.
		GameLogic.FoodAmount = GameLogic.MaxFoodAmount + 1;
		GameLogic.LifeAmount = 0.5f;
		Run("enter DeadZone");
		Assert.True(logic.EndGame);
		Engine.Start("mapa_1");
		GameLogic.TourchAmount = GameLogic.MaxTourchAmount;
		Run("enter Tourch", "wait 0.1");
		Assert.Equal(GameLogic.MaxTourchAmount, GameLogic.TourchAmount);
	}

	[Fact]
	public void RunningOutEndsTheRunAndTryAgainReloads()
	{
		// Life at 0.005 ends the run within 0.6 s: time stops and the death screen shows. TryAgain
		// reloads mapa_1, hides that screen and restores time scale 1. The second death comes from
		// light with no torch left, and the third from DeadZone.
		GameLogic.LifeAmount = 0.005f;
		Run("wait 0.6");
		Assert.True(logic.EndGame);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("DeathScreen").activeSelf);
		Run("click TryAgain", "wait 0.1");
		Assert.Equal("mapa_1", Application.loadedLevelName);
		Assert.False(Find("DeathScreen").activeSelf);
		Assert.Equal(1, Time.timeScale);

		GameLogic.TourchAmount = 0;
		GameLogic.LightAmount = 0.005f;
		Run("wait 0.6");
		// Get is used here because the reload replaced the GameLogic held in logic.
		Assert.True(Get<GameLogic>("GameLogic").EndGame);

		Run("click TryAgain", "wait 0.1", "enter DeadZone", "wait 0.1");
		Assert.True(Find("DeathScreen").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FinishShowsTheMedalForTheTimeInDigits()
	{
		// About two seconds is under GoldMedalTime 30. Num00 holds the seconds' ones digit 2 and
		// Num01 the tens digit 0, and the separator dwukropek uses digit_10.
		Run("wait 2", "enter Finish", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("SummaryScreen").activeSelf);
		Assert.Equal("Gold", Get<Image>("MedalItem").sprite.name);
		Assert.Equal("digit_2", Get<Image>("Num00").sprite.name);
		Assert.Equal("digit_0", Get<Image>("Num01").sprite.name);
		Assert.Equal("digit_10", Get<Image>("dwukropek").sprite.name);
		Assert.True(Find("Num03").activeSelf);
	}

	[Fact]
	public void MedalBoundaries()
	{
		// Each row gives the gold, silver and bronze limits for a finish just after 1.98 s. Row
		// one is under gold 2.5, row two passes gold 1 but is under silver 2.5, row three is under
		// only bronze 2.5, and row four is past all three. Each case restarts so the clock starts
		// at zero.
		float[][] cases = { new[] { 2.5f, 3, 4 }, new[] { 1, 2.5f, 3 }, new[] { 1, 1.5f, 2.5f }, new[] { 0.5f, 1, 1.5f } };
		string[] medals = { "Gold", "Silver", "Bronze", "NoMedal" };
		for (int i = 0; i < cases.Length; i++)
		{
			Engine.Start("mapa_1");
			GameLogic level = Get<GameLogic>("GameLogic");
			level.GoldMedalTime = cases[i][0];
			level.SilverMedalTime = cases[i][1];
			level.BronzeMedalTime = cases[i][2];
			Run("wait 1.98", "enter Finish");
			Assert.Equal(medals[i], Get<Image>("MedalItem").sprite.name);
		}
	}

	[Fact]
	public void SummaryShowsTheMatchingMedalObject()
	{
		// 125.7 s is 2:05.7, so Num02 shows the minute 2, Num00 the seconds' ones digit 5 and
		// TimeElement the tenth 7. Only the named medal object stays active.
		Run("call GuiRoot ShowSummaryScreen Silver 125.7");
		Assert.True(Find("SilverMedal").activeSelf);
		Assert.False(Find("GoldMedal").activeSelf || Find("BronzeMedal").activeSelf || Find("NoMedal").activeSelf);
		Assert.Equal("digit_2", Get<Image>("Num02").sprite.name);
		Assert.Equal("digit_5", Get<Image>("Num00").sprite.name);
		Assert.Equal("digit_7", Get<Image>("TimeElement").sprite.name);
		Run("call GuiRoot ShowSummaryScreen NoMedal 5");
		Assert.True(Find("NoMedal").activeSelf);
		Assert.False(Find("GoldMedal").activeSelf || Find("SilverMedal").activeSelf || Find("BronzeMedal").activeSelf);
	}

	[Fact]
	public void NextLevelSavesTheRunAndLoadsTheNextScene()
	{
		GameLogic.FoodAmount = 3;
		// Loading the next level stores the amounts and progress in PlayerPrefs under these keys,
		// including level_mapa_1 for this level, and then loads credits.
		Run("call GameLogic LoadLevel NextLevel");
		Assert.Equal("credits", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("FoodAmount"));
		Assert.True(PlayerPrefs.HasKey("LifeAmount") && PlayerPrefs.HasKey("level_mapa_1"));
		Assert.Equal(logic.ContinueFromLevel, PlayerPrefs.GetString("ContinueFromLevel"));
	}

	[Fact]
	public void SummaryContinueLoadsItsNextLevelOrLogsAnError()
	{
		// With an empty NextLevelName the Continue click logs an error and the level stays.
		// Setting "credits" makes the same click load it.
		Run("enter Finish", "wait 0.1");
		Get<GameOverLogic>("Continue").NextLevelName = "";
		Run("click Continue");
		Assert.Contains("Brak ustawionego", Log.ToString());
		Assert.Equal("mapa_1", Application.loadedLevelName);
		Get<GameOverLogic>("Continue").NextLevelName = "credits";
		Run("click Continue");
		Assert.Equal("credits", Application.loadedLevelName);
	}

	[Fact]
	public void PauseAndQuit()
	{
		// MenuToggle stops time, and Back toggles the pause menu together with the time scale.
		// QuitButton swaps the pause menu for the yes/no screen. QuitNo closes both and resumes,
		// QuitYes loads MainMenu, and HideAllMenus closes both screens.
		Run("toggle MenuToggle");
		Assert.Equal(0, Time.timeScale);
		Run("toggle MenuToggle", "click Back");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PauseMenu").activeSelf);
		Run("click Back");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("PauseMenu").activeSelf);
		Run("click Back", "click QuitButton");
		Assert.True(Find("YesNoScreen").activeSelf);
		Assert.False(Find("PauseMenu").activeSelf);
		Run("click QuitNo");
		Assert.False(Find("YesNoScreen").activeSelf || Find("PauseMenu").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run("click Back", "click QuitButton", "click QuitYes");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Start("mapa_1");
		Run("click Back", "click QuitButton", "call GuiRoot HideAllMenus");
		Assert.False(Find("YesNoScreen").activeSelf || Find("PauseMenu").activeSelf);
	}

	[Fact]
	public void MetersGoDarkAndLightUp()
	{
		// Each meter holds 180 segments: life 0.4 lights 73 of them and 1 lights all. The reload
		// reads the saved 0.4 values, and with decay raised to 1000 both meters still show 73
		// after 0.1 s.
		GenericMeter life = Get<GenericMeter>("LifeMeter");
		Assert.Equal(180, life.LifeObjList.Count);
		GameLogic.LifeAmount = 0.4f;
		Run("wait 0.1");
		Assert.Equal(73, life.LifeObjList.Count(s => s.activeSelf));
		GameLogic.LifeAmount = 1;
		Run("wait 0.1");
		Assert.Equal(180, life.LifeObjList.Count(s => s.activeSelf));
		GameLogic.TourchAmount = 4;
		Run("wait 0.1");
		// TourchAmount 4 puts the tourch_4 sprite on the meter's background object.
		Assert.Equal("tourch_4", Get<SpriteRenderer>("LightMeterBackground").sprite.name);
		Assert.Equal(180, Get<GenericMeter>("LightMeter").LightObjList.Count);
		PlayerPrefs.SetFloat("LifeAmount", 0.4f);
		PlayerPrefs.SetFloat("LightAmount", 0.4f);
		Engine.Start("mapa_1");
		Get<GameLogic>("GameLogic").LifeDecay = Get<GameLogic>("GameLogic").LightDecay = 1000;
		Run("wait 0.1");
		Assert.Equal(73, Get<GenericMeter>("LifeMeter").LifeObjList.Count(s => s.activeSelf));
		Assert.Equal(73, Get<GenericMeter>("LightMeter").LightObjList.Count(s => s.activeSelf));
	}

	[Fact]
	public void TorchFlickers()
	{
		// Five single frames must give at least two different intensities, all between 2.5 and
		// 3.5.
		float[] seen = new float[5];
		for (int i = 0; i < seen.Length; i++) { Engine.Frame(); seen[i] = Get<Light>("Torch").intensity; }
		Assert.True(seen.Distinct().Count() > 1);
		Assert.All(seen, v => Assert.InRange(v, 2.5f, 3.5f));
	}

	[Fact]
	public void FpsReadoutIsDrawn()
	{
		// The FPS display draws a GUI label ending in " fps)".
		Assert.Contains(GUI.Drawn, t => t.EndsWith(" fps)"));
	}

	[Fact]
	public void FireFacesTheCameraAndPickupsRotate()
	{
		// Fire at x 10 faces the camera at the origin with a yaw of 270. The spinning torch pickup
		// turns about 90 degrees in one second, while Food stays at 0.
		Assert.Equal(270, Find("Fire").transform.eulerAngles.y, 1);
		float start = Find("Tourch").transform.eulerAngles.y;
		Run("wait 1");
		Assert.Equal(90, Find("Tourch").transform.eulerAngles.y - start, 1);
		Assert.Equal(0, Find("Food").transform.eulerAngles.y);
	}

	[Fact]
	public void EnemyFollowsItsTarget()
	{
		// After the player moves, the agent's destination is the player's new position.
		Run("move Player 5 0 2", "wait 0.1");
		Assert.Equal(new Vector3(5, 0, 2), Get<NavMeshAgent>("Enemy").destination);
	}

	[Fact]
	public void FootstepsFollowTheSurface()
	{
		// Moving with no surface is silent. On skala a step plays the skala clip and stops once
		// movement stops. FootStepsToggle mutes steps until it is left, woda then plays, and
		// entering EXTRA silences them.
		AudioSource steps = Get<AudioSource>("Player");
		Run("move Player 1 0 0", "wait 0.02");
		Assert.False(steps.isPlaying);
		Run("stay skala", "move Player 2 0 0", "wait 0.02");
		Assert.True(steps.isPlaying);
		Assert.Equal("skala", steps.clip.name);
		Run("wait 0.1");
		Assert.False(steps.isPlaying);
		Run("stay woda", "stay FootStepsToggle", "move Player 3 0 0", "wait 0.02");
		Assert.False(steps.isPlaying);
		Run("leave FootStepsToggle", "move Player 4 0 0", "wait 0.02");
		Assert.Equal("woda", steps.clip.name);
		Assert.True(steps.isPlaying);
		Run("enter EXTRA", "move Player 5 0 0", "wait 0.02");
		Assert.False(steps.isPlaying);
	}

	[Fact]
	public void ZonesSwitchBetweenCaveAndOutside()
	{
		// outside shows the Outside scenery and hides Cave, and intocave reverses that.
		Run("enter outside");
		Assert.True(Find("Outside").activeSelf);
		Assert.False(Find("Cave").activeSelf);
		Run("enter intocave");
		Assert.True(Find("Cave").activeSelf);
		Assert.False(Find("Outside").activeSelf);
	}

	[Fact]
	public void TrapGoesOffAndCostsLifeOnce()
	{
		// Hitting the trap while it is inactive costs nothing. After TrapZone activates it, two
		// hits together take only 0.1.
		float life = GameLogic.LifeAmount;
		Run("hit Trap");
		Assert.Equal(life, GameLogic.LifeAmount);
		Run("enter TrapZone");
		Assert.True(Find("Trap").activeSelf);
		Run("hit Trap", "hit Trap");
		Assert.Equal(life - 0.1f, GameLogic.LifeAmount, 3);
	}
}
