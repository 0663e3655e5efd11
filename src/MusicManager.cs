/*
 * Keeps one background music source alive across scenes. On Awake it loads mute and volume from
 * saved preferences, then every frame it writes the static isMute flag back to them. Other scripts
 * find this object by the name "MusicManager" and call its volume methods.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicManager : MonoBehaviour
{
	[NonSerialized]
	public static bool isMute;

	[NonSerialized]
	public static float Vol;

	public bool isMenu;

	public virtual void Awake()
	{
		// Keeps the screen awake; this object also survives scene loads.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		UnityEngine.Object.DontDestroyOnLoad(this);
		if (PlayerPrefs.HasKey("Mute"))
		{
			if (PlayerPrefs.GetInt("Mute") == 1)
			{
				isMute = true;
				audio.mute = true;
			}
			else
			{
				isMute = false;
				audio.mute = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt("Mute", 0);
			isMute = false;
			audio.mute = false;
		}
		// When no volume is saved, the source plays at full volume, 1.0, and that value is stored.
		if (PlayerPrefs.HasKey("Vol"))
		{
			Vol = PlayerPrefs.GetFloat("Vol");
			audio.volume = Vol;
		}
		else
		{
			PlayerPrefs.SetFloat("Vol", 1.0f);
			audio.volume = 1.0f;
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Other scripts may change the static isMute, so each frame makes the audio source and the
		// saved key follow it.
		if (isMute)
		{
			audio.mute = true;
			PlayerPrefs.SetInt("Mute", 1);
		}
		if (!isMute)
		{
			audio.mute = false;
			PlayerPrefs.SetInt("Mute", 0);
		}
	}

	public virtual void SetVol()
	{
		// Takes the value of the slider raising the current change event, if any; otherwise the
		// existing volume is saved unchanged.
		if (UIProgressBar.current != null)
		{
			audio.volume = UIProgressBar.current.value;
		}
		Vol = audio.volume;
		PlayerPrefs.SetFloat("Vol", Vol);
	}

	/// <summary>
	/// Only the live volume drops; the saved "Vol" stays, so UnMuteMe can restore it.
	/// </summary>
	public virtual void MuteMe() => audio.volume = 0.0f;

	public virtual void UnMuteMe()
	{
		if (PlayerPrefs.HasKey("Vol"))
		{
			Vol = PlayerPrefs.GetFloat("Vol");
			audio.volume = Vol;
		}
		else
		{
			audio.volume = 1.0f;
		}
	}

	/// <summary>
	/// Disabling the source stops playback instead of lowering the volume.
	/// </summary>
	public virtual void LowVolume() => audio.enabled = false;

	public virtual void HighVolume()
	{
		// Re-enables the source only when it is not already playing.
		if (!audio.isPlaying)
		{
			audio.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
