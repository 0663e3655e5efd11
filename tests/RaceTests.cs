/*
 * Tests for the race scene: car activation, the timer, nitro and point pickups, the nitro button,
 * lap changes, the finish and the pause menu. Each test starts from SceneTest's reset, sets Time
 * fields by hand, and calls Start, Update, OnClick or OnTriggerEnter directly. The finish tests
 * build the whole race, run it to 75.5 seconds with one point pickup, and check what is saved for
 * the garage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race scene's jobs.</summary>
public class RaceTests : SceneTest
{
	[Fact]
	public void CarActivatorActivatesThePlayerCarAndAMissionsEnemy()
	{
		CarActivator.PlayerIndex = 1;
		CarActivator.EnemyIndex = 0;
		CarActivator mission = Cars();
		mission.Awake();
		// With PlayerIndex 1 and EnemyIndex 0, only those two of the four cars wake.
		Assert.Equal(new[] { false, true }, mission.PlayerCars.Select(car => car.activeSelf));
		Assert.Equal(new[] { true, false }, mission.EnemyCars.Select(car => car.activeSelf));
		GameManager.GameType = "TimeTrial";
		CarActivator trial = Cars();
		trial.Awake();
		Assert.True(trial.PlayerCars[1].activeSelf);
		// A time trial wakes the player car only.
		Assert.DoesNotContain(trial.EnemyCars, car => car.activeSelf);
	}

	/// <summary>
	/// The timer starts at time 10 and gets one Update at 10 + seconds before stopping, so the
	/// label shows exactly the seconds raced.
	/// </summary>
	private static void Race(RaceTimer timer, float seconds)
	{
		Time.time = 10;
		timer.StartNow();
		Time.time = 10 + seconds;
		timer.Update();
		timer.StopTimer();
	}

	[Fact]
	public void RaceTimerShowsTimeAndMissionKeepsItsBestTime()
	{
		RaceTimer timer = Timer();
		Race(timer, 75.5f);
		Assert.Equal("01:15:05", timer.myTimerLabel.text);
		Assert.False(timer.start);
		// The mission's best time is saved in milliseconds, so 75.5 s is 75500. Only a lower time
		// replaces it: 90 leaves it and 50 replaces it.
		Assert.Equal(75500, PlayerPrefs.GetInt("MissionTime"));
		Race(timer, 90);
		Assert.Equal(75500, PlayerPrefs.GetInt("MissionTime"));
		Race(timer, 50);
		Assert.Equal(50000, PlayerPrefs.GetInt("MissionTime"));
		Assert.False(PlayerPrefs.HasKey("TrialTime"));
	}

	[Fact]
	public void TimeTrialSavesTrialTimeOnly()
	{
		GameManager.GameType = "TimeTrial";
		Race(Timer(), 42);
		Assert.Equal(42000, PlayerPrefs.GetInt("TrialTime"));
		// A time trial writes only TrialTime.
		Assert.False(PlayerPrefs.HasKey("MissionTime"));
	}

	[Fact]
	public void NitroPickupFillsAQuarterBarAndComesBack()
	{
		NosManager nos = Nos();
		CollectNos pickup = NosPickup(nos);
		// One pickup hides its effect, disables its collider and adds 0.25 to the bar. ResetAll
		// brings both back through nosChilds.
		pickup.OnTriggerEnter(PlayerBody());
		Assert.False(pickup.myEffect.activeSelf);
		Assert.False(pickup.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0.25f, nos.NosBar.fillAmount);
		nos.ResetAll();
		Assert.True(pickup.myEffect.activeSelf);
		Assert.True(pickup.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void NitroPickupIgnoresOtherCarsAndTheBarStopsAtFull()
	{
		NosManager nos = Nos();
		CollectNos pickup = NosPickup(nos);
		// A collider tagged Enemy is ignored.
		pickup.OnTriggerEnter(Make<BoxCollider>("Enemy", "Enemy"));
		Assert.True(pickup.myEffect.activeSelf);
		Assert.Equal(0.0f, nos.NosBar.fillAmount);
		for (int i = 0; i < 5; i++)
			nos.Collected();
		Assert.Equal(1.0f, nos.NosBar.fillAmount);
	}

	[Fact]
	public void PointPickupAddsFiveAndComesBackKeepingThePoints()
	{
		PointsManager points = Points();
		pointCollect pickup = PointPickup(points);
		Collider body = PlayerBody();
		pickup.OnTriggerEnter(body);
		Assert.Equal("5", points.PointsLabel.text);
		Assert.False(pickup.myEffect.activeSelf);
		Assert.False(pickup.GetComponent<BoxCollider>().enabled);
		points.ResetAll();
		Assert.True(pickup.myEffect.activeSelf);
		Assert.True(pickup.GetComponent<BoxCollider>().enabled);
		pickup.OnTriggerEnter(body);
		Assert.Equal(10, points.TotalPoints);
	}

	private static NosButton Button(float fill)
	{
		// The Player-tagged car exists before Start, which is when the button takes it as
		// PlayerCar.
		Make<CarController>("Car", "Player");
		NosButton button = Make<NosButton>();
		button.fillBar = Make<UISprite>();
		button.fillBar.fillAmount = fill;
		button.boostSound = new AudioClip();
		button.boostSoundNA = new AudioClip();
		button.Start();
		button.Update();
		return button;
	}

	[Fact]
	public void NitroButtonBoostsDrainsAndStopsAtEmpty()
	{
		NosButton button = Button(0.5f);
		CarController car = button.PlayerCar.GetComponent<CarController>();
		button.OnClick();
		Assert.True(car.isBoosting);
		Time.deltaTime = 1;
		button.Update();
		// The drain is 0.1 per second of deltaTime: 0.5 becomes 0.4 after one second.
		Assert.Equal(0.4f, button.fillBar.fillAmount, 4);
		Assert.True(car.isBoosting);
		Time.deltaTime = 5;
		// Five more seconds would go below zero, so the bar clamps to 0 and the boost ends on both
		// the button and the car.
		button.Update();
		Assert.Equal(0.0f, button.fillBar.fillAmount);
		Assert.False(car.isBoosting);
		Assert.False(button.isBoosting);
	}

	[Fact]
	public void NitroButtonSecondClickStopsAndAnEmptyBarRefuses()
	{
		NosButton button = Button(0.5f);
		CarController car = button.PlayerCar.GetComponent<CarController>();
		button.OnClick();
		// A second click during a boost stops it.
		button.OnClick();
		Assert.False(car.isBoosting);
		Assert.False(button.isBoosting);
		button.fillBar.fillAmount = 0;
		button.Update();
		button.OnClick();
		Assert.False(car.isBoosting);
		// With the bar empty, a click plays boostSoundNA and does not boost.
		Assert.Equal(new[] { button.boostSound, button.boostSoundNA }, button.audio.playedClips);
	}

	private static GameObject Banner(string anim)
	{
		LapAnim banner = Make<LapAnim>(anim);
		banner.gameObject.AddComponent<Animation>();
		banner.Anim = anim;
		banner.gameObject.SetActive(false);
		return banner.gameObject;
	}

	[Fact]
	public void LapLabelsPlaySoundShowBannerAndResetPickupsOnce()
	{
		LapSound laps = Make<LapSound>();
		laps.myLabel = Make<UILabel>();
		laps.cg = new AudioClip();
		laps.FinalLapAudio = new[] { new AudioClip() };
		laps.SecndLapUI = Banner("Lap2");
		laps.ThrdLapUI = Banner("Lap3");
		laps.nosManager = Nos();
		laps.pointsManager = Points();
		CollectNos nos = NosPickup(laps.nosManager);
		pointCollect point = PointPickup(laps.pointsManager);
		Collider body = PlayerBody();
		foreach (string lap in new[] { "2 /3", "3 /3" })
		{
			nos.OnTriggerEnter(body);
			point.OnTriggerEnter(body);
			laps.myLabel.text = lap;
			// Update runs twice per label so the checks prove each lap is handled once: cg plays
			// on lap 2 and the one final-lap clip on lap 3.
			laps.Update();
			laps.Update();
			Assert.True(nos.myEffect.activeSelf);
			Assert.True(point.myEffect.activeSelf);
		}
		Assert.Equal(new[] { laps.cg, laps.FinalLapAudio[0] }, laps.audio.playedClips);
		Assert.Equal("Lap2", laps.SecndLapUI.GetComponent<Animation>().playing);
		Assert.Equal("Lap3", laps.ThrdLapUI.GetComponent<Animation>().playing);
		// Both banners played their clip and are inactive again afterwards.
		Assert.False(laps.SecndLapUI.activeSelf);
		Assert.False(laps.ThrdLapUI.activeSelf);
	}

	/// <summary>The race scene at the finish line: 75.5 seconds raced and one point pickup taken.</summary>
	private static FinishGame Finish(string position)
	{
		GameManager.MissionName = "Mission0";
		GameManager.MissionIndex = 0;
		PlayerPrefs.SetInt("Bonus", 300);
		PlayerPrefs.SetInt("Credits", 100);
		Cars().Awake();
		Make<InterstitialAd>("Interstitial Ad");
		FinishGame finish = Make<FinishGame>("FollowCam");
		finish.TimerObj = Timer();
		finish.TimerUI = finish.TimerObj.myTimerLabel;
		finish.pointManager = Points();
		finish.PointsLabel = Make<UILabel>();
		finish.PositionLabel = Make<UILabel>();
		finish.PositionLabel.text = position;
		finish.FinishTimer = Make<UILabel>();
		finish.BonusLabel = Make<UILabel>();
		finish.FinishMenu = new GameObject("FinishMenu");
		finish.FinishMenu.SetActive(false);
		ContentAnim hud = Make<ContentAnim>("Hud");
		hud.gameObject.AddComponent<Animation>();
		hud.Anim = "HudIn";
		hud.Speed = 2;
		finish.Contents = new[] { hud.gameObject };
		finish.Start();
		Time.time = 10;
		finish.TimerObj.StartNow();
		// The timer runs from 10 to 85.5, which is 75.5 seconds raced.
		Time.time = 85.5f;
		finish.TimerObj.Update();
		// One point pickup is worth 5 points.
		finish.pointManager.Collected();
		LapFinished lap = Make<LapFinished>();
		lap.FollowCam = finish.gameObject;
		lap.myLabel = Make<UILabel>();
		lap.myLabel.text = "Finished";
		lap.Update();
		// A second Update after Finished shows the finish is not repeated, for example the ad
		// count stays at 1.
		lap.Update();
		return finish;
	}

	[Fact]
	public void WonMissionFinishesTheRaceUnlocksTheNextAndEarnsCredits()
	{
		FinishGame finish = Finish("1");
		Assert.False(finish.TimerObj.start);
		Assert.True(finish.FinishMenu.activeSelf);
		Assert.Equal(("01:15:05", "5", "300"), (finish.FinishTimer.text, finish.PointsLabel.text, finish.BonusLabel.text));
		Assert.Equal("01:15:05", PlayerPrefs.GetString("CurrentTime"));
		Assert.Equal(1, GameObject.Find("Interstitial Ad").GetComponent<InterstitialAd>().bannersAsked);
		Animation hud = finish.Contents[0].GetComponent<Animation>();
		// ReverseAnim plays HudIn backwards at -Speed, so -2 here.
		Assert.Equal(("HudIn", -2.0f), (hud.playing, hud["HudIn"].speed));
		Assert.False(finish.PlayerCar.GetComponent<CarController>().controlsEnabled);
		Assert.False(finish.EnemyCar.GetComponent<CarController>().controlsEnabled);
		// Time scale 0 freezes the race behind the finish menu.
		Assert.Equal(0.0f, Time.timeScale);
		Assert.Equal("Win", PlayerPrefs.GetString("Mission0"));
		// 100 credits + 300 bonus + 5 points = 405, saved before the scene changes.
		Assert.Equal(405, PlayerPrefs.GetInt("Credits"));
		Application.LoadLevel("Garage");
		// Saving Mission0 as Win is what unlocks mission 1 in the garage.
		Assert.Equal("Accept", Mission(1).ButtonText.text);
		CreditManager credits = Credits();
		credits.Start();
		credits.Update();
		Assert.Equal("405", credits.MoneyLabel.text);
	}

	[Fact]
	public void LostMissionUnlocksNothing()
	{
		FinishGame finish = Finish("2");
		// Position 2 loses the mission: nothing is saved as won, so mission 1 stays locked.
		Assert.True(finish.lose);
		Assert.Equal("Failed", PlayerPrefs.GetString("WinStatus"));
		Assert.False(PlayerPrefs.HasKey("Mission0"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentMission"));
	}

	[Fact]
	public void TimeTrialFinishEarnsPointsWithoutBonus()
	{
		GameManager.GameType = "TimeTrial";
		FinishGame finish = Finish("1");
		// A time trial shows no bonus and earns only its points: 100 + 5 = 105.
		Assert.Equal("0", finish.BonusLabel.text);
		Assert.False(PlayerPrefs.HasKey("WinStatus"));
		Assert.Equal(105, PlayerPrefs.GetInt("Credits"));
		Assert.False(finish.PlayerCar.GetComponent<CarController>().controlsEnabled);
	}

	private static PauseButton Pause(GameObject hud, GameObject menu)
	{
		PauseButton button = Make<PauseButton>();
		// Pause hides the HUD in myContents and shows PauseMenu.
		button.myContents = new[] { hud };
		button.PauseMenu = menu;
		button.Start();
		return button;
	}

	[Fact]
	public void PauseFreezesTheRaceAndResumeRestoresIt()
	{
		InterstitialAd ad = Make<InterstitialAd>("Interstitial Ad");
		GameObject hud = new GameObject("Hud");
		GameObject menu = new GameObject("PauseMenu");
		menu.SetActive(false);
		PauseButton pause = Pause(hud, menu);
		pause.isPause = true;
		PauseButton resume = Pause(hud, menu);
		resume.isResume = true;
		pause.OnClick();
		// Pausing freezes time and audio and asks for one ad.
		Assert.Equal((false, true, 0.0f, true, 1), (hud.activeSelf, menu.activeSelf, Time.timeScale, AudioListener.pause, ad.bannersAsked));
		resume.OnClick();
		Assert.Equal((true, false, 1.0f, false), (hud.activeSelf, menu.activeSelf, Time.timeScale, AudioListener.pause));
		// OnApplicationPause on the resume button leaves the game running.
		resume.OnApplicationPause();
		Assert.Equal(1.0f, Time.timeScale);
		// On the pause button it pauses as a click does, but asks for no further ad.
		pause.OnApplicationPause();
		Assert.Equal((false, true, 0.0f, true, 1), (hud.activeSelf, menu.activeSelf, Time.timeScale, AudioListener.pause, ad.bannersAsked));
	}

	[Fact]
	public void RestartReloadsTheTrackAndMenuGoesToTheGarage()
	{
		Application.LoadLevel("Garage");
		Application.LoadLevel("Track1");
		InterstitialAd ad = Make<InterstitialAd>("Interstitial Ad");
		PauseButton restart = Pause(null, null);
		restart.isRestart = true;
		PauseButton garage = Pause(null, null);
		garage.isMenu = true;
		Time.timeScale = 0;
		AudioListener.pause = true;
		// Restart reloads the current level, clearing scene objects, and sets time and audio back
		// to normal.
		restart.OnClick();
		Assert.Equal(("Track1", 1.0f, false), (Application.loadedLevelName, Time.timeScale, AudioListener.pause));
		Assert.Empty(GameObject.sceneObjects);
		Time.timeScale = 0;
		garage.OnClick();
		// The menu button loads the Garage with time running and asks for one ad.
		Assert.Equal(("Garage", 1.0f, 1), (Application.loadedLevelName, Time.timeScale, ad.bannersAsked));
	}
}
