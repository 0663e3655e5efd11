/*
 * Boost button that reads the NOS fill bar each frame to decide availability and drains it while
 * boosting. Each click toggles boosting on the player car by message.
 */
using System;
using UnityEngine;

[Serializable]
public class NosButton : MonoBehaviour
{
	public bool isBoosting;

	public GameObject PlayerCar;

	public UISprite fillBar;

	public bool isAvailable;

	public float boostAmount;

	public AudioClip boostSound;

	public AudioClip boostSoundNA;

	public virtual void Start() => PlayerCar = GameObject.FindWithTag("Player");

	public virtual void Update()
	{
		boostAmount = fillBar.fillAmount;
		if (!(fillBar.fillAmount <= 0))
		{
			isAvailable = true;
		}
		else
		{
			isAvailable = false;
		}
		if (isBoosting)
		{
			// At 0.1 per second, a full bar lasts ten seconds of boosting.
			fillBar.fillAmount -= 0.1f * Time.deltaTime;
			// Ends the boost and notifies the car once the bar reads exactly zero.
			if (fillBar.fillAmount == 0)
			{
				isAvailable = false;
				PlayerCar.SendMessage("Noboosting");
				isBoosting = false;
			}
		}
	}

	public virtual void OnClick()
	{
		if (isAvailable)
		{
			if (!isBoosting)
			{
				audio.PlayOneShot(boostSound);
				PlayerCar.SendMessage("boosting");
				isBoosting = true;
			}
			else
			{
				audio.Stop();
				PlayerCar.SendMessage("Noboosting");
				isBoosting = false;
			}
		}
		else
		{
			// An empty bar only plays the unavailable sound.
			audio.PlayOneShot(boostSoundNA);
		}
	}

	public virtual void Main()
	{
	}
}
