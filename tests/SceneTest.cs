using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs and the engine at rest; the helpers build
/// objects as the scenes hold them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		GameObject.sceneObjects.Clear();
		PlayerPrefs.DeleteAll();
		Time.time = 0;
		Time.deltaTime = 0;
		Time.timeScale = 1;
		AudioListener.pause = false;
		Screen.sleepTimeout = 0;
		Application.loadedLevelName = null;
		Application.quitRequested = false;
		UIProgressBar.current = null;
		MusicManager.isMute = false;
		GameManager.GameType = "Mission";
		GetRandLoading.LevelName = null;
		CarActivator.PlayerIndex = 0;
		CarActivator.EnemyIndex = 0;
	}

	/// <summary>A new object holding an AudioSource and T.</summary>
	protected static T Make<T>(string name = "Object", string tag = "Untagged") where T : Component, new()
	{
		GameObject gameObject = new GameObject(name) { tag = tag };
		gameObject.AddComponent<AudioSource>();
		return gameObject.AddComponent<T>();
	}

	protected static CreditManager Credits()
	{
		CreditManager credits = Make<CreditManager>("CreditManager");
		credits.MoneyLabel = Make<UILabel>();
		return credits;
	}

	protected static PlayMission Mission(int index)
	{
		PlayMission mission = Make<PlayMission>("Mission" + index);
		mission.gameObject.AddComponent<UIButton>();
		mission.ButtonText = Make<UILabel>();
		mission.myMissionIndex = index;
		mission.MissionName = "Mission" + index;
		mission.OnEnable();
		return mission;
	}

	protected static RaceTimer Timer()
	{
		RaceTimer timer = Make<RaceTimer>();
		timer.myTimerLabel = Make<UILabel>();
		return timer;
	}

	/// <summary>Two player cars and two enemy cars, inactive until CarActivator wakes.</summary>
	protected static CarActivator Cars()
	{
		CarActivator activator = Make<CarActivator>();
		activator.PlayerCars = new[] { Car("Player"), Car("Player") };
		activator.EnemyCars = new[] { Car("Enemy"), Car("Enemy") };
		return activator;
	}

	private static GameObject Car(string tag)
	{
		GameObject car = Make<CarController>("Car", tag).gameObject;
		car.SetActive(false);
		return car;
	}

	/// <summary>The player car's body, which the pickups' triggers look for.</summary>
	protected static Collider PlayerBody() => Make<BoxCollider>("Body", "PlayerCar");

	protected static CollectNos NosPickup(NosManager manager)
	{
		CollectNos pickup = Make<CollectNos>("Nos");
		pickup.gameObject.AddComponent<BoxCollider>();
		pickup.myEffect = new GameObject("NosEffect");
		pickup.nosManager = manager;
		manager.nosChilds = new[] { pickup.gameObject };
		return pickup;
	}

	protected static pointCollect PointPickup(PointsManager manager)
	{
		pointCollect pickup = Make<pointCollect>("Point");
		pickup.gameObject.AddComponent<BoxCollider>();
		pickup.myEffect = new GameObject("PointEffect");
		pickup.pointsManager = manager;
		manager.posChilds = new[] { pickup.gameObject };
		return pickup;
	}

	protected static NosManager Nos()
	{
		NosManager nos = Make<NosManager>();
		nos.NosBar = Make<UISprite>();
		nos.NosBar.fillAmount = 0;
		return nos;
	}

	protected static PointsManager Points()
	{
		PointsManager points = Make<PointsManager>();
		points.PointsLabel = Make<UILabel>();
		return points;
	}
}
