/*
 * Tests for the garage and loading scenes, each starting from SceneTest's cleared engine state. A
 * test saves the PlayerPrefs and static fields an earlier scene would have left, calls the Unity
 * messages by hand in engine order, and then checks labels, prefs, audio and component state.
 * Scene loads go through Application.LoadLevel, and the loaded name is read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The garage scene's jobs, and the loading scene's.</summary>
public class GarageTests : SceneTest
{
	/// <summary>
	/// Awake reads the saved Mute and Vol prefs, so a test saves them before calling this.
	/// </summary>
	private static MusicManager Music()
	{
		MusicManager music = Make<MusicManager>("MusicManager");
		music.Awake();
		return music;
	}

	[Fact]
	public void MusicManagerKeepsScreenAwakeSurvivesLoadsAndSavesMute()
	{
		MusicManager music = Music();
		// -1 is Unity's SleepTimeout.NeverSleep.
		Assert.Equal(-1, Screen.sleepTimeout);
		// With nothing saved, Awake writes the defaults: unmuted and full volume.
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		Assert.Equal(1.0f, PlayerPrefs.GetFloat("Vol"));
		MusicManager.isMute = true;
		// Update copies the static isMute onto the AudioSource and saves it as 1 or 0.
		music.Update();
		Assert.True(music.audio.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Application.LoadLevel("Track1");
		Assert.Same(music.gameObject, GameObject.Find("MusicManager"));
	}

	[Fact]
	public void MusicManagerRestoresSavedMuteAndVolume()
	{
		PlayerPrefs.SetInt("Mute", 1);
		PlayerPrefs.SetFloat("Vol", 0.4f);
		MusicManager music = Music();
		Assert.True(MusicManager.isMute);
		Assert.True(music.audio.mute);
		Assert.Equal(0.4f, music.audio.volume);
	}

	[Fact]
	public void MuteToggleShowsMuteAndClicksMuteOrUnmute()
	{
		MusicManager music = Music();
		MusicManager.isMute = true;
		UIToggle toggle = Make<UIToggle>();
		// UIToggle was added to this object before ClickMute, so a sent OnClick flips the toggle
		// first. ClickMute then acts on the new value.
		ClickMute click = toggle.gameObject.AddComponent<ClickMute>();
		click.toggle = toggle;
		click.Awake();
		click.OnEnable();
		Assert.True(toggle.value);
		toggle.gameObject.SendMessage("OnClick");
		music.Update();
		Assert.False(MusicManager.isMute);
		Assert.False(music.audio.mute);
		toggle.gameObject.SendMessage("OnClick");
		Assert.True(toggle.value);
		Assert.True(MusicManager.isMute);
	}

	[Fact]
	public void SliderSetsAndSavesVolumeAndMuteMeRestoresIt()
	{
		MusicManager music = Music();
		FindAndSet slider = Make<FindAndSet>();
		slider.Awake();
		// ChangeVol reads whichever bar UIProgressBar.current holds.
		UIProgressBar.current = Make<UIProgressBar>();
		UIProgressBar.current.value = 0.3f;
		slider.ChangeVol();
		Assert.Equal(0.3f, music.audio.volume);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Vol"));
		// MuteMe sets the volume to 0, and UnMuteMe brings back the saved 0.3.
		music.MuteMe();
		Assert.Equal(0.0f, music.audio.volume);
		music.UnMuteMe();
		Assert.Equal(0.3f, music.audio.volume);
	}

	[Fact]
	public void SceneMusicPlaysInGarageOnlyAndSceneSoundsTakeSavedMute()
	{
		MusicManager music = Music();
		// The music starts disabled, so the garage's ChangeVolume has to turn it on itself.
		music.audio.enabled = false;
		PlayerPrefs.SetInt("Mute", 1);
		ChangeVolume garage = Make<ChangeVolume>();
		garage.isGarage = true;
		garage.isMenu = true;
		garage.Start();
		Assert.True(music.audio.enabled);
		// The garage one, flagged isGarage and isMenu, stays unmuted despite Mute 1. The plain
		// race one takes the saved mute.
		Assert.False(garage.audio.mute);
		ChangeVolume race = Make<ChangeVolume>();
		race.Start();
		Assert.False(music.audio.enabled);
		Assert.True(race.audio.mute);
	}

	[Fact]
	public void CreditLabelShowsSavedCredits()
	{
		PlayerPrefs.SetInt("Credits", 300);
		CreditManager credits = Credits();
		credits.Start();
		credits.Update();
		Assert.Equal("300", credits.MoneyLabel.text);
		// The label changes only after UpdateCredits rereads the pref.
		PlayerPrefs.SetInt("Credits", 500);
		credits.UpdateCredits();
		Assert.Equal("500", credits.MoneyLabel.text);
	}

	[Fact]
	public void ColourClickRecoloursSelectedCarAndIsRestored()
	{
		Color[] colors = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
		GetColor[] cars = Enumerable.Range(0, 2).Select(i => Make<GetColor>("Car" + i)).ToArray();
		foreach (GetColor car in cars)
		{
			car.Body = new Material();
			car.Colors = colors;
			car.CarName = car.gameObject.name;
			car.OnEnable();
		}
		PlayerPrefs.SetInt("SelectedIndex", 1);
		ChangeColor blue = Make<ChangeColor>();
		blue.Cars = cars.Select(car => car.gameObject).ToArray();
		blue.myColorIndex = 2;
		blue.OnClick();
		Assert.Equal(colors[0], cars[0].Body.GetColor("_DiffuseColor"));
		// Only the car at SelectedIndex 1 changes, and its index is saved under its CarName as
		// Car1_Color.
		Assert.Equal(colors[2], cars[1].Body.GetColor("_DiffuseColor"));
		Assert.Equal(2, PlayerPrefs.GetInt("Car1_Color"));
		cars[1].Body = new Material();
		// A fresh Material gets colour 2 back from the saved index when OnEnable runs.
		cars[1].OnEnable();
		Assert.Equal(colors[2], cars[1].Body.GetColor("_DiffuseColor"));
	}

	/// <summary>Super, Mega and Ultra buttons, each with its own toggle, awake.</summary>
	private static CarUpgrade[] Upgrades()
	{
		int[] prices = { 1200, 2500, 4000 };
		CarUpgrade[] tiers = prices.Select(price => Make<CarUpgrade>()).ToArray();
		for (int i = 0; i < 3; i++)
		{
			tiers[i].gameObject.AddComponent<UIButton>();
			tiers[i].myToggle = Make<UIToggle>();
			tiers[i].UpgradePrice = prices[i];
			tiers[i].UpgradeSound = new AudioClip();
			tiers[i].PromptSound = new AudioClip();
			// Every tier holds the Super and Mega objects, and Awake runs only once all three
			// flags are set.
			tiers[i].Super = tiers[0].gameObject;
			tiers[i].Mega = tiers[1].gameObject;
		}
		tiers[0].isSuper = tiers[1].isMega = tiers[2].isUltra = true;
		foreach (CarUpgrade tier in tiers)
			tier.Awake();
		return tiers;
	}

	[Fact]
	public void UpgradeButtonsShowTiersTheSelectedCarOwns()
	{
		PlayerPrefs.SetInt("SelectedIndex", 1);
		PlayerPrefs.SetString("1Upgrade", "Mega");
		CarUpgrade[] tiers = Upgrades();
		// With car 1 owning Mega, Super and Mega show ticked and unclickable while Ultra stays
		// open.
		Assert.Equal(new[] { true, true, false }, tiers.Select(tier => tier.myToggle.value));
		Assert.Equal(new[] { false, false, true }, tiers.Select(tier => tier.GetComponent<UIButton>().isEnabled));
	}

	[Fact]
	public void UpgradesAreBoughtFromCurrentCreditsAndRefusedShort()
	{
		PlayerPrefs.SetInt("Credits", 5000);
		CreditManager credits = Credits();
		CarUpgrade[] tiers = Upgrades();
		tiers[0].OnClick();
		tiers[1].OnClick();
		// 5000 - 1200 - 2500 = 1300: each purchase takes its own price from the credits held at
		// that moment. The key is 0Upgrade because no SelectedIndex is saved.
		Assert.Equal(1300, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Mega", PlayerPrefs.GetString("0Upgrade"));
		Assert.Equal("1300", credits.MoneyLabel.text);
		Assert.Equal(new[] { tiers[1].UpgradeSound }, tiers[1].audio.playedClips);
		Assert.True(tiers[0].myToggle.value);
		Assert.False(tiers[1].GetComponent<UIButton>().isEnabled);
		tiers[2].OnClick();
		// Ultra at 4000 costs more than the 1300 left, so it only plays the prompt sound and
		// nothing saved changes.
		Assert.Equal(new[] { tiers[2].PromptSound }, tiers[2].audio.playedClips);
		Assert.Equal(1300, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Mega", PlayerPrefs.GetString("0Upgrade"));
		Assert.True(tiers[2].GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void MissionButtonsUnlockByProgressAndStartTheRace()
	{
		PlayMission first = Mission(0);
		PlayMission second = Mission(1);
		Assert.Equal("Accept", first.ButtonText.text);
		// With nothing won, only mission 0 can be clicked.
		Assert.Equal("Locked", second.ButtonText.text);
		Assert.False(second.GetComponent<UIButton>().isEnabled);
		GameManager.GameType = "TimeTrial";
		PlayerPrefs.SetInt("SelectedIndex", 2);
		first.MissionReward = 300;
		first.EnemyCarIndex = 1;
		first.OnClick();
		// The click sets the game type back to Mission whatever it was before, takes the player
		// car from SelectedIndex and the enemy from EnemyCarIndex, saves MissionReward as Bonus,
		// and loads Loading with Track1 queued.
		Assert.Equal(("Mission", 0, "Mission0"), (GameManager.GameType, GameManager.MissionIndex, GameManager.MissionName));
		Assert.Equal(300, PlayerPrefs.GetInt("Bonus"));
		Assert.Equal((2, 1), (CarActivator.PlayerIndex, CarActivator.EnemyIndex));
		Assert.Equal(("Track1", "Loading"), (GetRandLoading.LevelName, Application.loadedLevelName));
	}

	[Fact]
	public void TimeTrialStartsTheRaceWithTheSelectedCar()
	{
		PlayerPrefs.SetInt("SelectedIndex", 1);
		PlayTimeTrial trial = Make<PlayTimeTrial>();
		trial.MissionReward = 100;
		trial.OnClick();
		Assert.Equal("TimeTrial", GameManager.GameType);
		Assert.Equal(100, PlayerPrefs.GetInt("Bonus"));
		Assert.Equal(1, CarActivator.PlayerIndex);
		Assert.Equal(("Track1", "Loading"), (GetRandLoading.LevelName, Application.loadedLevelName));
	}

	[Fact]
	public void MessageButtonSendsItsMessageToTheCarManager()
	{
		CreditManager manager = Credits();
		PlayerPrefs.SetInt("Credits", 70);
		MsgToCarManager button = Make<MsgToCarManager>();
		button.CarManager = manager.gameObject;
		button.msg = "UpdateCredits";
		// msg names the method sent to CarManager, and here UpdateCredits rereads the 70 credits.
		button.OnClick();
		Assert.Equal("70", manager.MoneyLabel.text);
	}

	[Fact]
	public void ExitButtonQuits()
	{
		Make<OnClickExit>().OnClick();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void LoadingShowsARandomSpriteThenLoadsTheTrack()
	{
		// Set as the mission or trial click would. Start then loads it in place of Loading.
		GetRandLoading.LevelName = "Track1";
		GetRandLoading loading = Make<GetRandLoading>();
		loading.mySprite = Make<UISprite>();
		loading.SpriteNames = new[] { "Desert", "Snow" };
		loading.OnEnable();
		loading.Start();
		Assert.Contains(loading.mySprite.spriteName, loading.SpriteNames);
		Assert.Equal("Track1", Application.loadedLevelName);
	}
}
