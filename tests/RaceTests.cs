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
		Assert.Equal(new[] { false, true }, mission.PlayerCars.Select(car => car.activeSelf));
		Assert.Equal(new[] { true, false }, mission.EnemyCars.Select(car => car.activeSelf));
		GameManager.GameType = "TimeTrial";
		CarActivator trial = Cars();
		trial.Awake();
		Assert.True(trial.PlayerCars[1].activeSelf);
		Assert.DoesNotContain(trial.EnemyCars, car => car.activeSelf);
	}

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
		Assert.False(PlayerPrefs.HasKey("MissionTime"));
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
		Time.time = 85.5f;
		finish.TimerObj.Update();
		finish.pointManager.Collected();
		LapFinished lap = Make<LapFinished>();
		lap.FollowCam = finish.gameObject;
		lap.myLabel = Make<UILabel>();
		lap.myLabel.text = "Finished";
		lap.Update();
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
		Assert.Equal(("HudIn", -2.0f), (hud.playing, hud["HudIn"].speed));
		Assert.False(finish.PlayerCar.GetComponent<CarController>().controlsEnabled);
		Assert.False(finish.EnemyCar.GetComponent<CarController>().controlsEnabled);
		Assert.Equal(0.0f, Time.timeScale);
		Assert.Equal("Win", PlayerPrefs.GetString("Mission0"));
		Assert.Equal(405, PlayerPrefs.GetInt("Credits"));
		Application.LoadLevel("Garage");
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
		Assert.True(finish.lose);
		Assert.Equal("Failed", PlayerPrefs.GetString("WinStatus"));
		Assert.False(PlayerPrefs.HasKey("Mission0"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentMission"));
	}
}
