// The start: one play-through of the garage, loading and race scenes. It does the engine's part
// only (builds the scenes' objects, wires their fields, sets Time and sends Unity's messages) and
// prints what the game shows; the game's logic all comes from src/.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each helper builds an object the way the race and garage scenes hold it: a named, tagged
/// GameObject with an AudioSource added before the script.
/// </summary>
public static class Program
{
	/// <summary>
	/// Adds the AudioSource before T and returns the T. The tag defaults to Untagged, and the
	/// pickups' triggers and the car lookups compare against it.
	/// </summary>
	private static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject gameObject = new GameObject(name) { tag = tag };
		gameObject.AddComponent<AudioSource>();
		return gameObject.AddComponent<T>();
	}

	/// <summary>
	/// Adds a UIButton after T, so the script can read and set the button's isEnabled. The tests
	/// check isEnabled on both the upgrade and the mission buttons.
	/// </summary>
	private static T Button<T>(string name) where T : Component, new()
	{
		T button = Make<T>(name);
		button.gameObject.AddComponent<UIButton>();
		return button;
	}

	/// <summary>
	/// Returns the object, not the script, already switched off. Cars wait for CarActivator.Awake
	/// to turn them on, and lap banners start hidden.
	/// </summary>
	private static GameObject Inactive<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject gameObject = Make<T>(name, tag).gameObject;
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>The garage's objects that the play-through visits twice.</summary>
	private static (CreditManager credits, CarUpgrade super, PlayMission[] missions) Garage()
	{
		CreditManager credits = Make<CreditManager>("CreditManager");
		credits.MoneyLabel = Make<UILabel>("MoneyLabel");
		// Start runs before Update, in engine order, so the label holds the saved credits before
		// it is printed.
		credits.Start();
		credits.Update();
		Console.WriteLine("Credits: " + credits.MoneyLabel.text);
		CarUpgrade super = Button<CarUpgrade>("Super");
		super.isSuper = true;
		super.UpgradePrice = 500;
		super.myToggle = Make<UIToggle>("SuperToggle");
		// Awake reads which tiers the selected car owns and sets the toggle and button from that.
		// It runs after myToggle is assigned because it writes to it.
		super.Awake();
		PlayMission[] missions = new PlayMission[2];
		for (int i = 0; i < missions.Length; i++)
		{
			missions[i] = Button<PlayMission>("Mission" + i);
			missions[i].myMissionIndex = i;
			missions[i].MissionName = "Mission" + i;
			missions[i].MissionReward = 500;
			missions[i].ButtonText = Make<UILabel>("ButtonText");
			// OnEnable fills ButtonText. In the tests, mission 0 shows Accept, and mission 1 shows
			// Locked until mission 0 is saved as won. On the second garage visit, Mission1's line
			// therefore reflects the race.
			missions[i].OnEnable();
			Console.WriteLine("Mission " + i + ": " + missions[i].ButtonText.text);
		}
		return (credits, super, missions);
	}

	/// <summary>
	/// Prints the toggle and the saved Credits straight after the click, showing whether the 500
	/// price could be paid from the credits held at that moment.
	/// </summary>
	private static void ClickSuper(CarUpgrade super)
	{
		super.OnClick();
		Console.WriteLine("Super upgrade clicked: owned " + super.myToggle.value + ", credits " + PlayerPrefs.GetInt("Credits"));
	}

	public static void Main()
	{
		Console.WriteLine("== Garage");
		// MusicManager wakes first and keeps its object across level loads, as the tests check.
		// That is why it is made once here even though the garage is built twice.
		Make<MusicManager>("MusicManager").Awake();
		Console.WriteLine("Music: mute " + MusicManager.isMute + ", volume " + PlayerPrefs.GetFloat("Vol"));
		(CreditManager credits, CarUpgrade super, PlayMission[] missions) = Garage();
		GetColor car = Make<GetColor>("Car0");
		car.Body = new Material();
		car.Colors = new[] { new Color(1, 1, 1), new Color(1, 0, 0) };
		car.CarName = "Car0";
		// OnEnable needs Body, Colors and CarName set first. It applies the colour index saved
		// under CarName plus "_Color", which is the key printed below.
		car.OnEnable();
		ChangeColor red = Make<ChangeColor>("Red");
		red.Cars = new[] { car.gameObject };
		red.myColorIndex = 1;
		// ChangeColor picks its car from the SelectedIndex pref, as the tests show, and sets that
		// car to Colors[myColorIndex], which is red here.
		red.OnClick();
		Color color = car.Body.GetColor("_DiffuseColor");
		Console.WriteLine("Red clicked: car colour " + (color.r, color.g, color.b) + ", saved index " + PlayerPrefs.GetInt("Car0_Color"));
		ClickSuper(super);
		// Per the tests, this click sets GameManager's mission fields, CarActivator's indexes and
		// the Bonus pref, then loads the Loading scene, whose name the next heading prints.
		missions[0].OnClick();

		Console.WriteLine("== " + Application.loadedLevelName);
		GetRandLoading loading = Make<GetRandLoading>("Loading");
		loading.mySprite = Make<UISprite>("LoadingSprite");
		loading.SpriteNames = new[] { "Desert", "City", "Snow" };
		loading.OnEnable();
		Console.WriteLine("Loading sprite: " + loading.mySprite.spriteName);
		// Start loads GetRandLoading.LevelName, the track the mission click queued, so the heading
		// after this shows the race scene.
		loading.Start();

		Console.WriteLine("== " + Application.loadedLevelName);
		CarActivator activator = Make<CarActivator>("CarActivator");
		activator.PlayerCars = new[] { Inactive<CarController>("PlayerCar", "Player") };
		activator.EnemyCars = new[] { Inactive<CarController>("EnemyCar", "Enemy") };
		// Awake turns on PlayerCars[PlayerIndex] and, in a Mission, EnemyCars[EnemyIndex]. Each
		// array has one car, so index 0 is the only one it can use.
		activator.Awake();
		// The finish and the garage button ask the object of this name for an ad, so the name must
		// match exactly.
		Make<InterstitialAd>("Interstitial Ad");
		RaceTimer timer = Make<RaceTimer>("RaceTimer");
		timer.myTimerLabel = Make<UILabel>("TimerLabel");
		NosManager nos = Make<NosManager>("NosManager");
		nos.NosBar = Make<UISprite>("NosBar");
		// The bar starts empty. Per the tests, each nitro pickup adds a quarter and a boost drains
		// 0.1 per second.
		nos.NosBar.fillAmount = 0;
		PointsManager points = Make<PointsManager>("PointsManager");
		points.PointsLabel = Make<UILabel>("PointsLabel");
		CollectNos[] nosPickups = Enumerable.Range(0, 2).Select(i => Make<CollectNos>("Nos" + i)).ToArray();
		pointCollect[] pointPickups = Enumerable.Range(0, 2).Select(i => Make<pointCollect>("Point" + i)).ToArray();
		MonoBehaviour[] pickups = nosPickups.Cast<MonoBehaviour>().Concat(pointPickups).ToArray();
		// Every pickup switches its own BoxCollider off when taken and back on at reset, so each
		// needs one.
		foreach (MonoBehaviour pickup in pickups)
			pickup.gameObject.AddComponent<BoxCollider>();
		foreach (CollectNos pickup in nosPickups)
			(pickup.myEffect, pickup.nosManager) = (new GameObject("NosEffect"), nos);
		foreach (pointCollect pickup in pointPickups)
			(pickup.myEffect, pickup.pointsManager) = (new GameObject("PointEffect"), points);
		// The managers' child lists are what ResetAll walks to bring the pickups back at a new
		// lap.
		nos.nosChilds = nosPickups.Select(pickup => pickup.gameObject).ToArray();
		points.posChilds = pointPickups.Select(pickup => pickup.gameObject).ToArray();
		// Pickups act only when the collider they are handed is tagged PlayerCar.
		Collider body = Make<BoxCollider>("PlayerBody", "PlayerCar");
		NosButton boost = Make<NosButton>("NosButton");
		boost.fillBar = nos.NosBar;
		LapSound laps = Make<LapSound>("LapSound");
		laps.myLabel = Make<UILabel>("LapLabel");
		laps.FinalLapAudio = new[] { new AudioClip() };
		laps.SecndLapUI = Inactive<LapAnim>("Lap2Banner");
		laps.ThrdLapUI = Inactive<LapAnim>("Lap3Banner");
		foreach (GameObject banner in new[] { laps.SecndLapUI, laps.ThrdLapUI })
		{
			banner.AddComponent<Animation>();
			banner.GetComponent<LapAnim>().Anim = "LapIn";
		}
		(laps.nosManager, laps.pointsManager) = (nos, points);
		FinishGame finish = Make<FinishGame>("FollowCam");
		(finish.TimerObj, finish.TimerUI, finish.pointManager) = (timer, timer.myTimerLabel, points);
		finish.PointsLabel = Make<UILabel>("FinishPoints");
		finish.PositionLabel = Make<UILabel>("PositionLabel");
		finish.FinishTimer = Make<UILabel>("FinishTime");
		finish.BonusLabel = Make<UILabel>("FinishBonus");
		finish.FinishMenu = new GameObject("FinishMenu");
		finish.FinishMenu.SetActive(false);
		ContentAnim hud = Make<ContentAnim>("Hud");
		hud.gameObject.AddComponent<Animation>();
		(hud.Anim, hud.Speed) = ("HudIn", 1);
		finish.Contents = new[] { hud.gameObject };
		LapFinished finished = Make<LapFinished>("LapFinished");
		(finished.FollowCam, finished.myLabel) = (finish.gameObject, laps.myLabel);
		finish.Start();
		// NosButton.Start runs after the activator has turned on the Player-tagged car that the
		// button boosts.
		boost.Start();
		Console.WriteLine("Cars: " + activator.PlayerCars[0].activeSelf + " player, " + activator.EnemyCars[0].activeSelf + " enemy");

		// Sets deltaTime to the gap since the previous frame and then moves time on. For example,
		// Frame(12) after Frame(10) gives deltaTime 2. It then sends Update to the four per-frame
		// scripts.
		void Frame(float seconds)
		{
			(Time.deltaTime, Time.time) = (seconds - Time.time, seconds);
			foreach (MonoBehaviour script in new MonoBehaviour[] { timer, boost, laps, finished })
				script.gameObject.SendMessage("Update");
		}
		// Sends the trigger to all four pickups. Once taken, a pickup counts again only after its
		// manager's ResetAll.
		void HitPickups()
		{
			foreach (MonoBehaviour pickup in pickups)
				pickup.gameObject.SendMessage("OnTriggerEnter", body);
			Console.WriteLine("Pickups hit: nitro bar " + nos.NosBar.fillAmount + ", points " + points.PointsLabel.text);
		}

		timer.StartNow();
		HitPickups();
		Frame(10);
		boost.OnClick();
		Frame(12);
		// The bar is 0.5 after two nitro pickups, minus 0.1 per second for the two seconds since
		// the click, so it prints 0.30.
		Console.WriteLine("Boost: car boosting " + activator.PlayerCars[0].GetComponent<CarController>().isBoosting + ", bar " + nos.NosBar.fillAmount.ToString("0.00") + ", time " + timer.myTimerLabel.text);
		// LapSound watches for these label changes. Each one plays a sound, plays the banner clip
		// and resets the pickups, so HitPickups counts them again afterwards.
		foreach ((string lap, float seconds, GameObject banner) in new[] { ("2 /3", 41.5f, laps.SecndLapUI), ("3 /3", 83.2f, laps.ThrdLapUI) })
		{
			laps.myLabel.text = lap;
			Frame(seconds);
			Console.WriteLine("Lap " + lap + ": banner played " + banner.GetComponent<Animation>().playing + ", still shown " + banner.activeSelf + ", time " + timer.myTimerLabel.text);
			HitPickups();
		}
		// Position 1 makes the mission a win, and the Finished label is what LapFinished looks for
		// to end the race on this frame.
		finish.PositionLabel.text = "1";
		laps.myLabel.text = "Finished";
		Frame(124.7f);
		Console.WriteLine("Finish menu: time " + finish.FinishTimer.text + ", points " + finish.PointsLabel.text + ", bonus " + finish.BonusLabel.text);

		PauseButton toGarage = Make<PauseButton>("GarageButton");
		toGarage.isMenu = true;
		toGarage.Start();
		toGarage.OnClick();
		Console.WriteLine("== " + Application.loadedLevelName);
		(credits, super, missions) = Garage();
		ClickSuper(super);
	}
}
