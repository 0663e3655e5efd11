/*
 * Outside the menu, applies the saved mute setting to this object's audio source. Then it finds
 * the shared MusicManager and turns music on in the garage or off elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeVolume : MonoBehaviour
{
	public MusicManager musicManager;

	public bool isGarage;

	public bool isMute;

	public bool isMenu;

	public virtual void Start()
	{
		if (!isMenu)
		{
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
				// With no saved key, this stores 0, so later reads treat the game as unmuted.
				PlayerPrefs.SetInt("Mute", 0);
				isMute = false;
				audio.mute = false;
			}
		}
		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		if (isGarage)
		{
			musicManager.HighVolume();
		}
		else
		{
			musicManager.LowVolume();
		}
	}

	public virtual void Main()
	{
	}
}
