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
}
