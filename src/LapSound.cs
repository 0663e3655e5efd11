/*
 * Reacts once each to the lap label reading "2 /3" and "3 /3". Each time it plays a sound, shows
 * that lap's banner and resets the NOS and point pickups for the new lap.
 */
using System;
using UnityEngine;

[Serializable]
public class LapSound : MonoBehaviour
{
	public bool SecndLap;

	public bool ThirdLap;

	public UILabel myLabel;

	public AudioClip cg;

	public GameObject SecndLapUI;

	public GameObject ThrdLapUI;

	public AudioClip[] FinalLapAudio;

	public NosManager nosManager;

	public PointsManager pointsManager;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (myLabel.text == "2 /3")
		{
			if (!SecndLap)
			{
				audio.PlayOneShot(cg);
				SecndLapUI.SetActive(true);
				nosManager.ResetAll();
				pointsManager.ResetAll();
				// Without this flag, the block would rerun every frame while the label keeps that
				// text.
				SecndLap = true;
			}
		}
		if (myLabel.text == "3 /3")
		{
			if (!ThirdLap)
			{
				// The integer upper bound is exclusive, so any clip in FinalLapAudio can be
				// chosen.
				audio.PlayOneShot(FinalLapAudio[UnityEngine.Random.Range(0, FinalLapAudio.Length)]);
				ThrdLapUI.SetActive(true);
				nosManager.ResetAll();
				pointsManager.ResetAll();
				ThirdLap = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
