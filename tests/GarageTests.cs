using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The garage scene's jobs, and the loading scene's.</summary>
public class GarageTests : SceneTest
{
	private static MusicManager Music()
	{
		MusicManager music = Make<MusicManager>("MusicManager");
		music.Awake();
		return music;
	}

	[Fact]
	public void MuteToggleShowsMuteAndClicksMuteOrUnmute()
	{
		MusicManager music = Music();
		MusicManager.isMute = true;
		UIToggle toggle = Make<UIToggle>();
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
		Assert.Equal(1300, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Mega", PlayerPrefs.GetString("0Upgrade"));
		Assert.Equal("1300", credits.MoneyLabel.text);
		Assert.Equal(new[] { tiers[1].UpgradeSound }, tiers[1].audio.playedClips);
		Assert.True(tiers[0].myToggle.value);
		Assert.False(tiers[1].GetComponent<UIButton>().isEnabled);
		tiers[2].OnClick();
		Assert.Equal(new[] { tiers[2].PromptSound }, tiers[2].audio.playedClips);
		Assert.Equal(1300, PlayerPrefs.GetInt("Credits"));
		Assert.Equal("Mega", PlayerPrefs.GetString("0Upgrade"));
		Assert.True(tiers[2].GetComponent<UIButton>().isEnabled);
	}
}
